/*
 * Records contact and motion data for a Rigidbody: contact point, normal and velocity, raycast hit
 * values, previous positions and velocities, collision gizmo entries, a layer mask and a ray. Only
 * fields are declared.
 */
using System.Collections.Generic;
using UnityEngine;

public class SetVelocity : MonoBehaviour
{
	public Rigidbody rb;

	public Vector3 contactPoint;

	public Vector3 contactVelocity;

	public string otherColliderName;

	public Vector3 contactNormal;

	public Vector3 raycastNormal;

	public Vector3 raycastPoint;

	public Vector3 contactPosition;

	public Vector3 currentVelocity;

	/// <summary>
	/// These entries are of the CollisionGizmos type and sit beside the drawGizmos flag.
	/// </summary>
	public List<CollisionGizmos> allCollisions;

	public List<Vector3> previousPositions;

	public Vector3 velocity;

	public List<Vector3> closestPoints;

	public Vector3 previousVelocity;

	public Vector3 previousPosition;

	public Vector3 previousRotationalVelocity;

	public int contactCount;

	public float angle;

	public bool didConnector;

	public bool dirtyMotherFucker;

	public Vector3 dirtyVelocity;

	public LayerMask hitAllThese;

	public Ray r;

	public int framesBackForSpeed;

	public bool drawGizmos;
}
