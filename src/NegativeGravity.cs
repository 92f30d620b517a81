/*
 * Holds a Rigidbody and a new_gravity vector, with no other members declared.
 */
using UnityEngine;

public class NegativeGravity : MonoBehaviour
{
	public Rigidbody rb;

	public Vector3 new_gravity;
}
