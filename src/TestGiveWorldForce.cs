/*
 * Holds a Rigidbody, a force vector, the ForceMode for applying it and a maximum angular velocity.
 */
using UnityEngine;

public class TestGiveWorldForce : MonoBehaviour
{
	public void Start()
	{
	}

	public void OnDrawGizmos()
	{
	}

	public Rigidbody rb;

	public ForceMode forceMode;

	public Vector3 force;

	public float maxAngularVelocity;
}
