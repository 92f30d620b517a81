using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Trigger piece holding a target top speed and acceleration, with separate flags for whether
/// carts, loose objects or both fall under it.
/// </summary>
public class Slowster : MonoBehaviour
{
	public void OnDrawGizmos()
	{
	}

	public void ChangeColor()
	{
	}

	/// <summary>
	/// A soapbox in the slowster shows its slowing particles.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		BoosterFirePointer pointer = GetBoostPointer(other);
		if (pointer != null && affectZeepkists)
		{
			pointer.slow.ps_start();
		}
	}

	public void OnTriggerExit(Collider other)
	{
		BoosterFirePointer pointer = GetBoostPointer(other);
		if (pointer != null)
		{
			pointer.slow.ps_stop();
		}
	}

	/// <summary>
	/// The soapboxes, or the other bodies, that it affects slow down by the acceleration while they
	/// go faster than the top speed (km/h).
	/// </summary>
	public void OnTriggerStay(Collider other)
	{
		New_ControlCar cc = other.GetComponentInParent<New_ControlCar>();
		Rigidbody body = cc != null ? cc.rb : other.GetComponentInParent<Rigidbody>();
		if (body == null || !(cc != null ? affectZeepkists : affectObjects))
		{
			return;
		}
		kmhChecker = body.velocity.magnitude * 3.6f;
		if (kmhChecker > top_speed)
		{
			body.AddForce(-body.velocity.normalized * acceleration, ForceMode.Acceleration);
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

	public MeshRenderer slowsterCross;

	public float top_speed;

	public float acceleration;

	public bool affectZeepkists;

	public bool affectObjects;

	public Color slow;

	public Color fast;

	/// <summary>
	/// Keyed by int; a duplicate key replaces the earlier pointer.
	/// </summary>
	public Dictionary<int, BoosterFirePointer> boostPointers;

	public float kmhChecker;
}
