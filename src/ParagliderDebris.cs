/*
 * Stores a Rigidbody, force values, a sideways scale, a random local position and a force timer.
 */
using UnityEngine;

public class ParagliderDebris : MonoBehaviour
{
	public Rigidbody rb;

	public float force;

	public Vector3 sidewaysScale;

	public Vector3 forceVector;

	public Vector3 randomLocalPosition;

	public float forceTimer;
}
