/*
 * Each physics step, twists this arm's rigidbody about the car body's forward axis with the car's
 * special up force, scaled by how closely the arm's velocity points forward; right and left arms
 * twist in opposite directions.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class ArmUpOnSpecial : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
		this.cc = base.GetComponentInParent<New_ControlCar>();
		this.rb = base.GetComponent<Rigidbody>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FixedUpdate()
	{
		Vector3 forward = this.cc.bc.transform.forward;
		Vector3 normalized = this.rb.velocity.normalized;
		// The dot product of forward and the velocity direction is mapped from 0.5 (√0.25) up to
		// 1. For example, a dot of 0.75 gives 0.5; at 60° or more off forward it is 0 and no
		// torque is applied.
		float alignment = Mathf.InverseLerp(Mathf.Sqrt(0.25f), 1f, Vector3.Dot(forward, normalized));
		if (alignment <= 0f)
		{
			return;
		}
		if (this.isRightArm)
		{
			this.rb.AddTorque(this.cc.bc.transform.forward * (this.cc.GetSpecialUpForce() * alignment));
			return;
		}
		this.rb.AddTorque(this.cc.bc.transform.forward * (this.cc.GetSpecialUpForce() * alignment * -1f));
	}

	public New_ControlCar cc;

	public Rigidbody rb;

	public bool isRightArm;
}
