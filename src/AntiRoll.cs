/*
 * Airborne handling for the car. FixedUpdate refreshes isGrounded from the car controller, and on
 * touching down it unprimes and restores the max angular velocity captured in Start.
 * DoCollisionMode does nothing while grounded; in the air it adds catch downforce, can cast a
 * short ray along the velocity, and then either applies quadratic drag (when primed and the ray
 * hit) or rescales the max angular velocity by speed. ExtCollisionEnter hands collisions to
 * DoTheCatch, which acts only while primed: it may reset the car, softens the suspension dampers
 * for a moment, and briefly turns on the car's catch downforce when the contacts lie nearly level.
 * Start must run first, since every other method reads cc.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class AntiRoll : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		this.isGrounded = false;
		this.cc = base.GetComponent<New_ControlCar>();
		this.resetScript = base.GetComponent<ReadyToReset>();
		this.damage = base.GetComponent<DamageCharacterScript>();
		// Captured once, so FixedUpdate can restore it on landing after DoAngularVelocity has
		// changed it in the air.
		this.defaultMaxAngularVelocity = this.cc.rb.maxAngularVelocity;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoCollisionMode()
	{
		if (this.isGrounded)
		{
			return;
		}
		this.DoCatchDownForce();
		if (this.smoothLanding)
		{
			this.PrimeForCatch();
		}
		// Drag applies only when primed and the ray hit. A zero drag skips it and, unlike the else
		// branch, leaves the angular velocity cap alone.
		if (this.primed && this.angleCatchRaycastHit)
		{
			if (this.drag != 0f)
			{
				// Quadratic drag against the motion, force = 0.5 · v² · drag. For example, speed
				// 20 and drag 0.01 give 0.5 · 400 · 0.01 = 2 units opposite the velocity.
				this.cc.rb.AddForce(-this.cc.rb.velocity.normalized * (0.5f * this.cc.rb.velocity.sqrMagnitude * this.drag));
				return;
			}
		}
		else
		{
			this.DoAngularVelocity();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoAngularVelocity()
	{
		this.cc.rb.maxAngularVelocity = this.catchAngularVelocity;
		// Speed is mapped to 0..1 between angularVminSpeed and angularVmaxSpeed (clamped), shaped
		// by the curve, and used to pick a cap between angularVminValue and angularVmaxValue. For
		// example, speeds 0..100, speed 50, a linear curve and values 2..8 give a cap of 5.
		float speedFraction = Mathf.InverseLerp(this.angularVminSpeed, this.angularVmaxSpeed, this.cc.GetSpeed());
		this.cc.rb.maxAngularVelocity = Mathf.Lerp(this.angularVminValue, this.angularVmaxValue, this.angularVSpeedCurve.Evaluate(speedFraction));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoCatchDownForce()
	{
		if (!this.catchForceDownEnabled || this.isGrounded)
		{
			return;
		}
		// Angle between the front-left wheel's up axis and the travel direction: 0° when moving
		// along that up axis, 180° when moving straight against it.
		float upToTravelAngle = Vector3.Angle(this.cc.LFWheel.transform.up, this.cc.GetVelocity().normalized);
		if (upToTravelAngle <= 150f)
		{
			// The force runs from full at 0° down to none at 150°. For example, 75° gives |0.5 −
			// 1| = 0.5 of catchDownForce, pushed along the velocity.
			float forceFactor = Mathf.Abs(upToTravelAngle / 150f - 1f);
			this.cc.AddExternalForce(this.cc.GetVelocity().normalized * (this.catchDownForce * forceFactor));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FixedUpdate()
	{
		// Ground state is refreshed once per physics step, and the other methods read this cached
		// value.
		this.isGrounded = this.GetGrounded();
		if (this.isGrounded)
		{
			this.UnPrime();
			this.cc.rb.maxAngularVelocity = this.defaultMaxAngularVelocity;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UnPrime()
	{
		if (!this.primed)
		{
			return;
		}
		// Integer Random.Range excludes the upper bound, so this picks from 1..9 and calls
		// CatchFunction about one time in nine.
		if (UnityEngine.Random.Range(1, 10) == 5)
		{
			this.resetScript.CatchFunction();
		}
		this.primed = false;
		this.angleCatchRaycastHit = false;
		// Clearing the debounce lets PrimeForCatch cast its ray again on the next flight.
		this.angleCatchDebounce = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrimeForCatch()
	{
		// The debounce limits the raycast to once per airborne stretch; it stays set until UnPrime
		// clears it.
		if (this.angleCatchDebounce)
		{
			return;
		}
		RaycastHit raycastHit;
		// Casts a ray 1 unit long from antiRollRaycaster along the velocity, against layerMask.
		if (Physics.Raycast(this.antiRollRaycaster.position, this.cc.rb.velocity, out raycastHit, 1f, this.layerMask))
		{
			this.angleCatchRaycastHit = true;
		}
		this.angleCatchDebounce = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoTheCatch(Collision collision)
	{
		// Nothing happens unless primed, and nothing happens while the car reports rolling or a
		// catch is already running.
		if (!this.primed || this.cc.GetIsRolling() || this.doingCatchRightNow)
		{
			return;
		}
		this.doingCatchRightNow = true;
		this.clampSuspension = true;
		// A car that is not dead and whose GetNormalizedVelocity magnitude exceeds 30 is passed to
		// DoReset with 2.
		if (!this.cc.dead && this.cc.GetNormalizedVelocity().magnitude > 30f)
		{
			this.resetScript.DoReset(2f);
		}
		// The coroutine reads clampSuspension, which is set just above, so that assignment must
		// come first.
		base.StartCoroutine(this.ClampSuspension());
		this.visualIndicator.SetActive(false);
		// UnPrime runs after the checks above, so primed was still true for the guard.
		this.UnPrime();
		this.doingCatchRightNow = false;
		float highestContact = float.MinValue;
		float lowestContact = float.MaxValue;
		// Records the highest and lowest contact heights along the car's up axis, skipping
		// RedShield colliders; both start at opposite extremes, so only the contacts set the range.
		foreach (ContactPoint contactPoint in collision.contacts)
		{
			if (!contactPoint.otherCollider.gameObject.CompareTag("RedShield"))
			{
				float contactHeight = Vector3.Dot(contactPoint.point, this.cc.bc.transform.up);
				if (contactHeight > highestContact)
				{
					highestContact = contactHeight;
				}
				if (contactHeight < lowestContact)
				{
					lowestContact = contactHeight;
				}
			}
		}
		// A spread under 0.18 along the up axis means the contacts lie nearly level; for example,
		// heights 1.02 and 1.10 give 0.08. If every contact is on a RedShield collider, the range
		// stays at its extremes and nothing fires. The car's catch downforce is toggled off again
		// 0.07 s later by ResetAfterCatch.
		if (Mathf.Abs(lowestContact - highestContact) < 0.18f && !this.GetCatchDownForceEnabled())
		{
			this.cc.ToggleCatchDownForce(true);
			base.StartCoroutine(this.ResetAfterCatch());
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ExtCollisionEnter(Collision collision)
	{
		this.DoTheCatch(collision);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool GetGrounded()
	{
		return this.cc.GetIsGrounded();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public IEnumerator ClampSuspension()
	{
		if (!this.clampSuspension)
		{
			yield break;
		}
		// JointSpring is a struct, so each copy is edited and then assigned back to its wheel.
		JointSpring jsBL = this.cc.BLWheel.suspensionSpring;
		JointSpring jsBR = this.cc.BRWheel.suspensionSpring;
		JointSpring jsLF = this.cc.LFWheel.suspensionSpring;
		JointSpring jsRF = this.cc.RFWheel.suspensionSpring;
		jsBL.damper = 200f;
		jsBR.damper = 200f;
		jsLF.damper = 200f;
		jsRF.damper = 200f;
		this.cc.BLWheel.suspensionSpring = jsBL;
		this.cc.BRWheel.suspensionSpring = jsBR;
		this.cc.LFWheel.suspensionSpring = jsLF;
		this.cc.RFWheel.suspensionSpring = jsRF;
		// This is a real-time wait, so the time scale does not stretch the 0.1 s.
		yield return new WaitForSecondsRealtime(0.1f);
		// When the car is fast and has red wheels, or when cascada is set, the dampers stay at 200
		// and clampSuspension stays true.
		if ((this.cc.rb.velocity.magnitude > 45f && this.damageCar.redWheels > 0) || this.damageCar.cascada)
		{
			yield break;
		}
		jsBL.damper = 4500f;
		jsBR.damper = 4500f;
		jsLF.damper = 4500f;
		jsRF.damper = 4500f;
		this.cc.BLWheel.suspensionSpring = jsBL;
		this.cc.BRWheel.suspensionSpring = jsBR;
		this.cc.LFWheel.suspensionSpring = jsLF;
		this.cc.RFWheel.suspensionSpring = jsRF;
		this.clampSuspension = false;
		yield break;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public IEnumerator ResetAfterCatch()
	{
		yield return new WaitForSecondsRealtime(0.07f);
		this.cc.ToggleCatchDownForce(false);
		yield break;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool GetCatchDownForceEnabled()
	{
		return this.catchForceDownEnabled;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDrawGizmos()
	{
		// In the editor, draws the velocity from the raycaster while primed and the catch ray has
		// hit.
		if (this.primed && this.angleCatchRaycastHit)
		{
			Gizmos.color = Color.white;
			Gizmos.DrawLine(this.antiRollRaycaster.position, this.antiRollRaycaster.position + this.cc.rb.velocity);
		}
	}

	public New_ControlCar cc;

	public DamageCharacterScript damage;

	public DamageCarScript damageCar;

	public LayerMask layerMask;

	public Vector3 armUpUpVector;

	public float drag;

	/// <summary>
	/// Cached each FixedUpdate from the car controller.
	/// </summary>
	public bool isGrounded;

	public float previousRoll;

	public ReadyToReset resetScript;

	public float ticker;

	public bool isTicking;

	public float hitAngle;

	public float velocityRatio;

	public bool smoothLanding;

	public float defaultMaxAngularVelocity;

	public Transform antiRollRaycaster;

	public GameObject visualIndicator;

	/// <summary>
	/// Cleared by UnPrime; gates DoTheCatch and the drag branch of DoCollisionMode.
	/// </summary>
	public bool primed;

	public bool angleCatchDebounce;

	public bool angleCatchRaycastHit;

	public bool doingCatchRightNow;

	/// <summary>
	/// True from a catch until ClampSuspension restores the 4500 dampers.
	/// </summary>
	public bool clampSuspension;

	[Header("Catch Downforce")]
	public float catchDownForce;

	public bool catchForceDownEnabled;

	[Header("Angular Velocity")]
	public float catchAngularVelocity;

	public float angularVminValue;

	public float angularVmaxValue;

	public float angularVminSpeed;

	public float angularVmaxSpeed;

	public bool overrideAngularVelocity;

	public AnimationCurve angularVSpeedCurve;
}
