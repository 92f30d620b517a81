using System.Collections;
using UnityEngine;

public class LEV_TreeSeed : MonoBehaviour {
    //this is public on purpose so that we can directional momentum the other spawned particles
    public Rigidbody rb;
    // Instead of destroying these particles on all collision, we just set them back to their inactive state and put them back into the pool to be instanced later
    public LEV_TREEGUNNN particleSpawner;
    public int poolIndex;
    public Collider ourCollider;
    public bool didTree = true;
    public Vector3 up;
    public BlockProperties currentBlockBeingPlanted;

    /// <summary>
    /// Clears particleSpawner after freeing, so a later plant needs a new spawner assigned.
    /// </summary>
    public void DisableParticle() {
        // set active false and re-add to our spawner pool
        gameObject.SetActive(false);

        particleSpawner.FreeParticle(poolIndex);
        particleSpawner = null;
    }
    public void Spawn(Vector3 position, Vector3 velocity, BlockProperties block) {
        // we'll do the other init shit herr
        currentBlockBeingPlanted = block;

        gameObject.SetActive(true);
        // The collider is turned on 0.25 s after spawning so the seed does not hit the gun as it
        // leaves.
        ourCollider.enabled = false;

        transform.position = position;
        rb.velocity = velocity;

        transform.GetChild(0).localScale = Vector3.one * 0.3f;
        transform.GetChild(0).localEulerAngles = new Vector3(Random.value * 360f, Random.value * 360f, 0);
        StartCoroutine(EnableCollider());
    }

    public void FixedUpdate() {
        // Plants once the seed falls below -2 plus the block height, so a seed that misses
        // everything still lands.
        if (transform.position.y <= -2f + currentBlockBeingPlanted.myActualBlockHeight_size) {
            PlantTree();
            didTree = true;
            DisableParticle();
        }
    }

    public void PlantTree() {
        // spawn our tree thingo
        particleSpawner.PlantTree(new Vector3(
            transform.position.x + Random.Range(-particleSpawner.fieldSize, particleSpawner.fieldSize),
            particleSpawner.treeGunSpawnPoint.position.y - 32f + currentBlockBeingPlanted.myActualBlockHeight_size,
            transform.position.z + Random.Range(-particleSpawner.fieldSize, particleSpawner.fieldSize)),
            currentBlockBeingPlanted, up);

    }

    // just making sure the player doesnt hit the tree thats spawning
    public void OnCollisionEnter(Collision collision) {
        if (collision.transform.name == "Thingy") {
            if (collision.transform.parent != null && collision.transform.parent.name == "item_shader" && collision.transform.parent.parent != null) {
                // Facing points from the seed toward the hit block's root.
                up = collision.transform.parent.parent.position - transform.position;
            }
            PlantTree();
            DisableParticle();
        }
    }

    public IEnumerator EnableCollider() {
        yield return new WaitForSeconds(0.25f);

        ourCollider.enabled = true;
    }
}
public class Change_Single {
    public string before;
    public string after;
    public int int_before;
    public int int_after;
    public BlockProperties theBlock;

    public string GetUID() {
        if (theBlock != null) {
            return theBlock.myID.uniqueID;
        }
        else {
            return null;
        }
    }

    /// <summary>
    /// Only the exact pair active to inactive counts as a removal, and inactive to active as an
    /// addition.
    /// </summary>
    public bool WasRemoved() {
        return (before == "active" && after == "inactive");
    }
    public bool WasAdded() {
        return (before == "inactive" && after == "active");
    }
}
