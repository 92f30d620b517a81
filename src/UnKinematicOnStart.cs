/*
 * Makes rb non-kinematic in Awake and again in Start.
 */
using UnityEngine;

public class UnKinematicOnStart : MonoBehaviour
{
	public Rigidbody rb;

	public void Awake()
	{
		Start();
	}

	public void Start()
	{
		rb.isKinematic = false;
	}
}
