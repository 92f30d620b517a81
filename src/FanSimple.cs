/*
 * Declares fan settings like Fan's, but with integer range_int, fan_force and acceleration, and no
 * colour, collider or staying-collider lists. Only fields are declared, none of Fan's trigger
 * handlers.
 */
using System.Collections.Generic;
using UnityEngine;

public class FanSimple : MonoBehaviour
{
	public Vector3 localDirection;

	[Header("Range")]
	public BoxCollider triggerCollider;

	public float range;

	public int range_int;

	public float rangeWidthMultiplier;

	[Header("Force")]
	public int fan_force;

	public int acceleration;

	public RotateThingBigly rotator;

	[Header("WindParticles")]
	public TrailRenderer windParticlePrefab;

	public List<TrailRenderer> windPool;

	public List<TrailRenderer> freeParticles;

	public int poolSize;

	public float ticker;

	public float timer;

	public float timerMultiplier;

	public Vector2 timerRange;

	public Vector2 spawnRadiusRange;

	public Transform windpoolRotator;

	/// <summary>
	/// Unity does not serialize dictionaries, so this stays null unless code assigns it.
	/// </summary>
	public Dictionary<int, BoosterFirePointer> boostPointers;

	public Vector3 boosterDirection;

	public float angleDot;

	public float kmhRelativeToBooster;

	public float kmhChecker;

	public float directionDot;
}
