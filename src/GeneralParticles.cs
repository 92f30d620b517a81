using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pooled particle emitter. freeParticles holds indices into particlesPool that are free for reuse.
/// </summary>
public class GeneralParticles : MonoBehaviour
{
    [Header("Settings")]
    public bool destroyListOnAwake = false;
    public ParticleType particleType = ParticleType.Other;
    public enum ParticleType
    {
        Other, //dirt or moon dust
        OnlineGhost
    }

    public bool thisGeneralParticlesIsFine = false;

    [Header("Appearance")]
    public List<ParticleBase> particlePrefabs;
    public List<Material> materials;

    [Header("Pool Settings")]
    //settings
    public int poolSize = 1000;


    public List<ParticleBase> particlesPool;
    //contains ints for the pool
    public List<int> freeParticles;

    [Header("Rate")]
    public int particlesPerSecond = 0;
    public float particlesPerUnit = 0f;

    [Header("Lifetime")]
    public Vector2 lifeTime = new Vector2(0f, 0f);

    [Header("Spawn")]
    public SpawnShape shapeType = SpawnShape.Sphere;
    public Vector2 spawnRandomSpread = new Vector2(0f, 0f);
    public Vector3 spawnRandomRotation = new Vector3(0f, 0f, 0f);
    public Vector3 spawnRotationOffset = new Vector3(0f, 0f, 0f);
    public InheritSpawnRotation inheritSpawnRotation = InheritSpawnRotation.Nothing;

    public Vector2 spawnScaleMultiplier = new Vector2(1f, 1f);
    public enum InheritSpawnRotation
    {
        Nothing,
        TransformRotation,
        VelocityDirection,
        SpawnDirection
    }

    [Header("Rigidbody")]
    public Vector2 drag = new Vector2(0f, 0f);
    public bool useGravity = false;

    public Rigidbody inheritVelocityRB;
    public ParticleHandler inheritVelocityRB_ParticleHander;
    public Vector2 inheritVelocityMultiplier = new Vector2(0f, 0f);


    [Header("Velocity")]
    public SpawnVelocityEnum spawnVelocityType;
    public enum SpawnVelocityEnum
    {
        Random,
        FollowShape, //use the spawn shape as a lil thing thats local to the transform, just direction for now
        TransformUp, //just transform.up * speed, should add some randomness
        TransformUpCone //Same as transform up, but spread out a bit according to the "cone"
    }

    public Vector2 spawnVelocity = new Vector2(0f, 0f);
    public float spawnRotationalVelocity = 0f;

    public float coneSpread = 0f;
    public bool alsoShootInverse = false;

    [Header("Trail")]
    public Vector4 trailEndTransparency = new Vector4(0.1f, 0.1f, 0.1f, 0f);

    public float trailSizeMultiplier = 1f;


    [Header("Misc")]
    public int testAmount = 10;
    public bool showRenderer = false;


    public Vector3 previousPosition;

    public float ppsTicker = 0f;
    /// <summary>
    /// A timer of 0.02 matches one fixed step at 50 steps a second.
    /// </summary>
    public float ppsTimer = 0.02f; //50 per second, with that being in fixedupdate. aka, 50 frames per second
    public int ppsTempAmt;

    public float ppuTempMag;
    public int ppuTempAmt;
    public Vector3 ppuTempDPos;

    public Vector3 tempVector3Bank = new Vector3();
    public Vector3 tempRotationBank = new Vector3();
    public Vector3 tempSpawnBank = new Vector3();
    public int tempInverter;
    public float tempFloat1;

    public static GameObject _particleHolder;
    /// <summary>
    /// Creates one shared holder on first use, and a new one if it was destroyed, since Unity's
    /// null check is true for destroyed objects.
    /// </summary>
    public static GameObject particleHolder
    {
        get
        {
            //if particle holder is null, do stuff
            if (_particleHolder == null)
            {
                _particleHolder = new GameObject("Zeep Particles");
            }
            return GeneralParticles._particleHolder;
        }
    }

    public bool isPopulatingPool = false;
    public int populatingPoolCurrentI = 0;

    public GameObject particleGameObject;


    public ParticleBase tempNewParticle;

    /// <summary>
    /// Runs the reset first so the position and counters are set before any setup reads them.
    /// </summary>
    public void Awake()
    {
        //reset
        DoReset();

        //initalize stuff
        DoAwake();

    }

    public void DoReset()
    {
        // Moving the shared holder affects every emitter, so the last emitter to reset decides
        // where it is.
        particleHolder.transform.position = gameObject.transform.position;

        // Seeding previousPosition stops the first per-unit step from measuring distance from the
        // origin.
        previousPosition = gameObject.transform.position;

        //debug
        ppsTempAmt = 0;
        ppuTempMag = 0f;
        ppuTempAmt = 0;
        isPopulatingPool = false;
        populatingPoolCurrentI = 0;
    }

    //important stuff for awake
    public void DoAwake()
    {
        if (particleType == ParticleType.OnlineGhost)
        {
           
        }
    }

    public void OnEnable()
    {
        //for a enable event, aka boot up
    }

    public void OnDestroy()
    {
        //for destory events, like when defaults level switches
    }

    public void Update()
    {
       
    }

    public void FreeParticle(int index) { }
    public void ClearParticles() { }

    //important stuff for spawning particle
    public void SpawnParticle(int amount) { }
    public void SetVector3BankToScale(float original) { }
    public void SetRotationBankToRandomRotation() { }
    public void SetRotationBankToRandomVelocity() { }
    public Vector3 GetSpawnVelocity(Vector3 particlePosition) { return tempVector3Bank; }
    public Vector3 GetSpawnPosition() { return tempVector3Bank; }

    //SHAPES

    public void OnDrawGizmosSelected()
    {

    }


    /// <summary>
    /// Point on a circle of the given radius. For example, 90 degrees and radius 2 gives about (0,
    /// 2).
    /// </summary>
    public Vector2 GetUnitOnCircle(float angleDegrees, float radius)
    {
        //get the angle in radians instead because we don't use degrees that much
        float angleRadians = angleDegrees * Mathf.Deg2Rad;

        //these two lines give us the unit vector which we times by the radius to give us our position within that circle
        float spawnX = Mathf.Cos(angleRadians);
        float spawnY = Mathf.Sin(angleRadians);

        //create a new positional vector based on the two axis we calculated
        Vector2 spawnPos = new Vector2(spawnX, spawnY);

        return spawnPos * radius;
    }



    public enum SpawnShape
    {
        Sphere,
        Circle,
        CircleEdge,
    }
}
