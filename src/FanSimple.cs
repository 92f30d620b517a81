using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lighter fan variant with integer force and acceleration values.
/// </summary>
public class FanSimple : MonoBehaviour
{
	public Vector3 localDirection;

	[Header("Range")]
	public BoxCollider triggerCollider;

	public float range;

	/// <summary>
	/// Integer copy of the range kept alongside the float range field.
	/// </summary>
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
	/// Per-car booster pointers keyed by an int, as in Fan.
	/// </summary>
	public Dictionary<int, BoosterFirePointer> boostPointers;

	public Vector3 boosterDirection;

	public float angleDot;

	public float kmhRelativeToBooster;

	public float kmhChecker;

	public float directionDot;

	/// <summary>
	/// A soapbox in the wind shows its fan trails.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		BoosterFirePointer pointer = GetBoostPointer(other);
		if (pointer != null)
		{
			pointer.ToggleFanEffect(true);
		}
	}

	public void OnTriggerExit(Collider other)
	{
		BoosterFirePointer pointer = GetBoostPointer(other);
		if (pointer != null)
		{
			pointer.ToggleFanEffect(false);
		}
	}

	/// <summary>
	/// The wind blows the body in the fan's direction by the acceleration, until it goes the fan's
	/// force (km/h) that way.
	/// </summary>
	public void OnTriggerStay(Collider other)
	{
		New_ControlCar cc = other.GetComponentInParent<New_ControlCar>();
		Rigidbody body = cc != null ? cc.rb : other.GetComponentInParent<Rigidbody>();
		if (body == null)
		{
			return;
		}
		boosterDirection = (transform.rotation * localDirection).normalized;
		kmhRelativeToBooster = Vector3.Dot(body.velocity, boosterDirection) * 3.6f;
		if (kmhRelativeToBooster < fan_force)
		{
			body.AddForce(boosterDirection * acceleration, ForceMode.Acceleration);
		}
	}

	/// <summary>
	/// The booster pointer of the collider's soapbox (null for anything else), looked up once.
	/// </summary>
	public BoosterFirePointer GetBoostPointer(Collider other)
	{
		if (boostPointers == null)
		{
			boostPointers = new Dictionary<int, BoosterFirePointer>();
		}
		int id = other.GetInstanceID();
		if (!boostPointers.ContainsKey(id))
		{
			boostPointers[id] = other.GetComponentInParent<BoosterFirePointer>();
		}
		return boostPointers[id];
	}
}
