using UnityEngine;

/// <summary>
/// Places new blocks in the level from the block list's prefabs and registers them with the editor.
/// </summary>
public class LEV_SpawnManager : MonoBehaviour
{
    public LEV_LevelEditorCentral central;
    public BlockList blockList;

    public BlockProperties SpawnBlock(Vector3 position, Quaternion rotation, Vector3 scale, int assetID, int imageID, bool selectIt)
    {
        BlockProperties block = Instantiate(blockList.blocks[assetID], position, rotation);
        block.transform.localScale = scale;
        block.myID.assetID = assetID;
        block.myID.imageID = imageID;
        block.UID = block.myID.uniqueID = System.Guid.NewGuid().ToString();
        block.CreateBlock();
        central.blocks.Add(block);
        if (selectIt)
        {
            central.selection.AddThisBlock(block);
        }
        return block;
    }

    /// <summary>
    /// Spawns the block at the nature gun's muzzle.
    /// </summary>
    public BlockProperties SpawnNewBlockFromGun(bool selectIt, int blockID)
    {
        Transform muzzle = central.natureGun.treeGunSpawnPoint;
        return SpawnBlock(muzzle.position, muzzle.rotation, Vector3.one, blockID, blockID, selectIt);
    }
}
