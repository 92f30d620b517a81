/*
 * Holds the settings for shooting rigidbodies from a spawn point: a prefab with optional extras, a
 * pool with its current index, a velocity range, random rotation, a pool size and a direction.
 * LoadProperties, FixedUpdate, Restart and Shoot have no body, so these fields only keep what the
 * inspector gives them and nothing is spawned or fired.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectShooter : BlockEdit
{
    public GameMaster master;
    public bool shooting = false;
    public float timer = 0;
    public Rigidbody prefab;
    public List<Rigidbody> optional_extra_prefabs;
    /// <summary>
    /// Goes with currentPoolIndex, which starts at 0.
    /// </summary>
    public List<Rigidbody> objectPool;
    public Vector2 velocityRange;
    public bool randomRotation;
    /// <summary>
    /// Defaults to 400 when the component is added.
    /// </summary>
    public int objectAmount = 400;
    public int currentPoolIndex = 0;
    public Transform direction;
    public GameObject arrow;
    public Transform spawnPosition;
    
    [Header("Specific Toggles")]
    public bool removeFixedJoints;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void FixedUpdate()
    {
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Restart()
	{
	}    
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Shoot()
	{
	}
}
