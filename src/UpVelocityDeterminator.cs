/*
 * Holds inspector data for a body: a mesh, a random amount, a total and a unit radius, a layer
 * mask and a Rigidbody. It also holds gizmo hit positions and an average direction.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpVelocityDeterminator : MonoBehaviour
{
	public void Start()
	{
	}

	public void Update()
	{
	}

	public Vector3 GetAverageDirection()
	{
		return Vector3.zero;
	}

	public Vector3 GetCustomAverageDirectionOrigin(Vector3 origin)
	{
		return Vector3.zero;
	}

	public void FixedUpdate()
	{
	}

	public void NOnDrawGizmos()
	{
	}

	public MeshFilter yeeemesh;

	public int randomAmount;

	public float total_radius;

	public float unit_radius;

	public List<Vector3> gizmo_overlapHitPositions;

	public Vector3 averageDirection;

	public Rigidbody rb;

	public LayerMask hitThese;
}
