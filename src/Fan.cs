using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fan component holding tunable push settings, range trigger, particle pool and per-car booster
/// tracking state.
/// </summary>
public class Fan : MonoBehaviour
{
	public Vector3 localDirection;

	[Header("Color")]
	public List<Material> fanMaterials;

	public List<MeshRenderer> fanRenderers;

	[Header("Lagfix")]
	public List<Collider> fanColliders;

	public bool disabledFans;

	[Header("Range")]
	public BoxCollider triggerCollider;

	public Transform debugRangeShower;

	public Transform debugRangeShowerBot;

	public float range_float;

	public float rangeWidthMultiplier;

	[Header("Force")]
	public float fan_force;

	public float acceleration;

	public RotateThingBigly rotator;

	[Header("WindParticles")]
	public TrailRenderer windParticlePrefab;

	public Material windParticleMaterial;

	/// <summary>
	/// Wind trail pool; freeParticles holds the subset currently available for reuse.
	/// </summary>
	public List<TrailRenderer> windPool;

	public List<TrailRenderer> freeParticles;

	public int poolSize;

	public float ticker;

	public float timer;

	public float timerMultiplier;

	public Vector2 timerRange;

	public Vector2 spawnRadiusRange;

	public Transform windpoolRotator;

	public List<Collider> stayingColliders;

	/// <summary>
	/// Per-car booster pointers keyed by an int, so each car is looked up once per fan.
	/// </summary>
	public Dictionary<int, BoosterFirePointer> boostPointers;

	public Vector3 boosterDirection;

	public float angleDot;

	public float kmhRelativeToBooster;

	public float kmhChecker;

	public float directionDot;
}
