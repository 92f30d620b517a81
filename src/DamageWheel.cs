/*
 * Holds one wheel's damage state and the parts tied to that wheel: colliders, holder, axle,
 * animators, bolt particles and wind trail.
 */
using UnityEngine;

public class DamageWheel : MonoBehaviour
{
	public PlayerManager manager;

	public New_ControlCar carController;

	public New_CustomWheel theActualWheel;

	public MeshCollider mesh;

	public MeshCollider soapWheelMesh;

	public GameObject wheelHolder;

	public SphereCollider sphere;

	public AnimateWheels animateWheel;

	public AnimateSuspension animateSuspension;

	public GameObject axle;

	public ParticleSystem nutsNbolts;

	public ParticleSystem nutsNbolts_chrome;

	public TrailRenderer windTrail;

	/// <summary>
	/// BlowUp sets this on all four wheels at once when the soapbox is destroyed.
	/// </summary>
	public bool isdead;

	/// <summary>
	/// The wheel's main collider sphere.
	/// </summary>
	public SphereCollider mainSphere
	{
		// Returns the sphere field itself, so both names refer to the same collider.
		get { return sphere; }
	}
}
