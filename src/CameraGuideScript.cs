/*
 * Moves a physics-driven guide body for the follower camera to trail. Each FixedUpdate returns
 * early if a rigidbody is missing, the car is dead or the cameras are disabled. Otherwise it snaps
 * the guide to the car when the car falls below y = 0, steers four wheel transforms by the
 * smoothed change in the body's yaw, and pushes the guide with forces built from a fixed-length
 * copy of the car's velocity and a direction guider that carries over between steps. Start records
 * the car rigidbody, the wheel count and the first direction toward the car.
 */
using System.Runtime.CompilerServices;
using static Steam_TheAchiever;
using UnityEngine;

public class CameraGuideScript : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetFollowingInverse(bool newValue)
	{
		this.followingState = newValue;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		this.car = base.GetComponentInParent<New_ControlCar>();
		this.amountOfWheels = this.car.BCWheels.Length;
		this.carRB = this.car.GetComponent<Rigidbody>();
		this.ownRB = base.GetComponent<Rigidbody>();
		this.tempDirection = this.carRB.transform.position - this.ownRB.transform.position;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FixedUpdate()
	{
		if (this.carRB == null || this.ownRB == null || this.car.dead || DisableFlyingCameras.camerasAreDisabled)
		{
			return;
		}
		// Below y = 0 the guide is snapped to the car and its velocity cleared; spawnTicker
		// restarts with each snap.
		if (this.car.bc.transform.position.y < 0f)
		{
			if (!this.isSpawning)
			{
				this.ownRB.position = this.car.bc.transform.position;
				this.ownRB.velocity = Vector3.zero;
				this.spawnTimer = 0.25f;
				this.spawnTicker = 0f;
				this.isSpawning = true;
			}
			if (this.spawnTicker < this.spawnTimer)
			{
				this.spawnTicker += Time.deltaTime;
			}
			else
			{
				this.isSpawning = false;
			}
		}
		this.switchTicker += Time.deltaTime;
		// Yaw change across the 0/360 wrap: going from 350 to 10 gives 10 − 350 = −340, which
		// becomes 360 − 340 = 20; going from 10 to 350 gives −20.
		if (Mathf.Abs(this.pitch - this.previousPitch) < 180f)
		{
			this.pitchDelta = this.pitch - this.previousPitch;
		}
		else if (this.pitch - this.previousPitch > 180f)
		{
			global::UnityEngine.Debug.Log("RAN 1 here");
			this.pitchDelta = this.pitch - 360f - this.previousPitch;
		}
		else
		{
			global::UnityEngine.Debug.Log("RAN 2 here");
			this.pitchDelta = 360f + (this.pitch - this.previousPitch);
		}
		global::UnityEngine.Debug.Log(this.pitchDelta);
		this.smoothedPitchDelta = Mathf.Lerp(this.smoothedPitchDelta, this.pitchDelta, 0.1f);
		// The smoothed change is scaled by 50 into wheel yaw; for example, a change of 0.2° gives
		// −10°.
		this.bl.localRotation = global::UnityEngine.Quaternion.Euler(-1.75f, -this.smoothedPitchDelta * 50f, 1.75f);
		this.br.localRotation = global::UnityEngine.Quaternion.Euler(-1.75f, -this.smoothedPitchDelta * 50f, 1.75f);
		this.rf.localRotation = global::UnityEngine.Quaternion.Euler(1.75f, -this.smoothedPitchDelta * 50f, -1.75f);
		this.lf.localRotation = global::UnityEngine.Quaternion.Euler(1.75f, -this.smoothedPitchDelta * 50f, -1.75f);
		// pitch is read after the change is computed, so the change lags one step behind the body.
		this.previousPitch = this.pitch;
		this.pitch = this.car.carBody.transform.eulerAngles.y;
		// Set when the guide's forward lies within 90° of the car's reversed velocity.
		bool flag = Vector3.Angle(this.ownRB.transform.forward, -this.car.rb.velocity) < 90f;
		// The car counts as going backwards when the body's forward is closer to −velocity than to
		// velocity. The guide then turns toward velocity instead of −velocity, 7% per step.
		if (Vector3.Angle(this.car.carBody.transform.forward, -this.velocity) < Vector3.Angle(this.car.carBody.transform.forward, this.velocity))
		{
			this.whoopWeAreBackwards = true;
			this.previousForward = this.ownRB.transform.forward;
		}
		else
		{
			this.whoopWeAreBackwards = false;
			this.previousForward = this.ownRB.transform.forward;
		}
		this.ownRB.transform.forward = Vector3.Slerp(this.ownRB.transform.forward, (!this.whoopWeAreBackwards) ? (-this.velocity) : this.velocity, 0.07f);
		this.velocity = Vector3.Lerp(this.velocity, this.carRB.velocity * 0.75f, FastSettingsReference.cameraSmoothing);
		// velocity always ends with length 30, except that a zero vector stays zero.
		this.velocity = this.velocity.normalized * 30f;
		// Two pushes are applied: 0.7 × cameraSpeed toward tempDirection and 10 × cameraSpeed
		// along velocity.
		this.ownRB.AddForce(this.tempDirection.normalized * (FastSettingsReference.cameraSpeed * 2f) * 0.35f);
		this.ownRB.AddForce(this.velocity.normalized * FastSettingsReference.cameraSpeed * 10f);
		this.directionLerper = Mathf.Lerp(this.directionLerper, this.ownRB.velocity.magnitude, 0.05f);
		// When the guide's eased speed drops under 2 and switchTimer has passed, the guide is
		// stopped, the lerper is set to 10 and the timer restarts.
		if (this.switchTicker > this.switchTimer && this.directionLerper < 2f)
		{
			this.ownRB.velocity = Vector3.zero;
			this.directionLerper = 10f;
			this.switchTicker = 0f;
		}
		this.lerpedDirection = Vector3.Lerp(this.lerpedDirection, this.velocity, Time.deltaTime * 2f);
		this.tempDirection = Vector3.Lerp(this.tempDirection, this.directionGuider, Time.deltaTime * 2.5f);
		Vector3 vector = this.ownRB.rotation * this.ownRB.velocity.normalized + this.tempDirection.normalized;
		vector += 0.15f * this.lerpedDirection * this.directionLerper;
		this.directionGuider = vector.normalized;
		// Below speed 15 the guider tilts down by 30 − speed in the guide's frame; for example,
		// speed 5 adds 25 units down.
		if (this.carRB.velocity.magnitude < 15f)
		{
			this.directionGuider += this.ownRB.rotation * Vector3.down * (30f - this.carRB.velocity.magnitude);
		}
		if (this.car.IsGrounded)
		{
			this.directionGuider += this.ownRB.rotation * Vector3.up * 15f;
		}
		// Both blends use t = 1, so the guider becomes its own negation.
		this.directionGuider = Vector3.Lerp(Vector3.Lerp(this.car.carBody.transform.forward * (flag ? 1 : (-1)), -this.directionGuider, 1f), -this.directionGuider, 1f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDrawGizmos()
	{
	}

	public Rigidbody carRB;

	public New_ControlCar car;

	public Rigidbody ownRB;

	public float force;

	public bool followingVelocity;

	public bool isSpawning;

	public Vector3 velocity;

	public Vector3 lerpedDirection;

	public int amountOfWheels;

	public float spawnTicker;

	public float spawnTimer;

	public float switchTicker;

	public float switchTimer;

	public float directionLerper;

	public Vector3 tempDirection;

	public Vector3 directionGuider;

	public bool whoopWeAreBackwards;

	public float pitch;

	public float pitchMultiplier;

	public float previousPitch;

	public float pitchDelta;

	public float smoothedPitchDelta;

	public Vector3 previousForward;

	public Transform bl;

	public Transform br;

	public Transform rf;

	public Transform lf;

	public bool followingState;
}
