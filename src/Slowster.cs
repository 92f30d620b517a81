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

	public void OnTriggerEnter(Collider other)
	{
	}

	public void OnTriggerExit(Collider other)
	{
	}

	public void OnTriggerStay(Collider other)
	{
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
