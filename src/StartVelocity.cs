/*
 * Holds a Rigidbody and a start velocity vector, both set in the inspector.
 */
using UnityEngine;

public class StartVelocity : MonoBehaviour
{
	public void Start()
	{
	}

	public void Update()
	{
	}

	public Rigidbody rb;

	public Vector3 startVelocity;
}
