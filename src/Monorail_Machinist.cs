/*
 * Holds settings and state for a monorail machinist: horn flag and icon, engine playback, crash
 * and regular physic materials, speed, downforce, drag, wheel data and crash flags. Only fields
 * are declared.
 */
using System.Collections.Generic;
using FMODSyntax;
using UnityEngine;

/// <summary>
/// Unity adds a Rigidbody when this component is added and blocks removing that Rigidbody while
/// this component remains.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class Monorail_Machinist : MonoBehaviour
{
	[Header("Horn")]
	public bool doHorn;

	public GameObject hornIcon;

	public float hornIconTicker;

	public MonorailPlayback engine;

	[Header("Other")]
	public PhysicMaterial crashCarriageCollider;

	public PhysicMaterial regularCarriageCollider;

	public Rigidbody rb;

	public Transform transform2;

	public Transform undercarriage;

	public List<SphereCollider> carriageColliders;

	public AnimationCurve falloff;

	public float maxSpeed;

	public float downforce;

	public float acceleration;

	public float drag;

	public float yLevelDrag;

	public Vector3 previousLocalVelocity;

	public LayerMask layer;

	public List<Transform> wheels;

	public Vector3 wheelAxis;

	public float wheelRadius;

	public bool chosenOne;

	public bool isCurrentlyCrashed;

	public float reverseDebounce;
}
