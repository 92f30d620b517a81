/*
 * Places and turns the main camera each LateUpdate to trail the guide object, unless the car is
 * paused. Two quaternions follow the guide's facing at different rates (the second at an eighth of
 * the horizontal smoothing), and the difference in their z angles becomes the camera roll when
 * camera roll is enabled. A side offset, fed by the car's drag values over the squared speed and,
 * while grounded, by changes in the gravity transform, yaws the camera, weighted by rollCrashLerp.
 * The camera is then eased toward a point cameraDistance behind the guide along that rotation.
 * SetFollowReverse keeps this script and the guide in agreement about inverse following.
 */
using System.Runtime.CompilerServices;
using static Steam_TheAchiever;
using UnityEngine;

public class CameraGuideFollower : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetFollowReverse(bool newValue)
	{
		this.followingInverse = newValue;
		this.guide.SetFollowingInverse(newValue);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		this.car = base.GetComponentInParent<New_ControlCar>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		// This is computed before the pause check; only its x angle is used, as the ceiling for
		// up.
		Vector3 eulerAngles = global::UnityEngine.Quaternion.LookRotation((this.guide.transform.position - this.mainCameraPosition.position).normalized, this.guide.transform.up).eulerAngles;
		if (!this.car.GetIsPaused())
		{
			this.inertia = global::UnityEngine.Quaternion.Lerp(this.inertia, global::UnityEngine.Quaternion.LookRotation(this.guide.transform.forward, this.guide.transform.up), FastSettingsReference.cameraHorizontalSmoothing);
			this.eulerInertia = this.inertia.eulerAngles;
			this.inertia2 = global::UnityEngine.Quaternion.Lerp(this.inertia2, global::UnityEngine.Quaternion.LookRotation(this.guide.transform.forward, this.guide.transform.up), FastSettingsReference.cameraHorizontalSmoothing * 0.125f);
			this.eulerInertia2 = this.inertia2.eulerAngles;
			if (!CameraRollGraphicsReference.cameraRoll)
			{
				this.rollInertia = Mathf.Lerp(this.rollInertia, 0f, CameraRollGraphicsReference.cameraRollSmoothing);
			}
			else
			{
				// Wraps the roll difference into (−180, 180]; for example, 350 − 10 = 340 becomes
				// −20.
				float rollDifference = this.eulerInertia2.z - this.eulerInertia.z;
				if (rollDifference > 180f)
				{
					rollDifference -= 360f;
				}
				else if (rollDifference <= -180f)
				{
					rollDifference += 360f;
				}
				if (Mathf.Sign(this.eulerInertia2.y) == Mathf.Sign(this.eulerInertia.y))
				{
					this.rollInertia = Mathf.Lerp(this.rollInertia, -rollDifference, CameraRollGraphicsReference.cameraRollSmoothing);
				}
				else
				{
					this.rollInertia = Mathf.Lerp(this.rollInertia, rollDifference, CameraRollGraphicsReference.cameraRollSmoothing);
				}
			}
			// A roll beyond ±180 is dropped to 0 at once instead of being eased.
			if (Mathf.Abs(this.rollInertia) > 180f)
			{
				this.rollInertia = 0f;
			}
			// Slow cars use the base vertical smoothing and fast cars three times it.
			// InverseLerp(150, 30, speed) is 1 at 30 or less and 0 at 150 or more; for example,
			// speed 90 gives 0.5 and twice the base.
			float verticalSmoothing = Mathf.Lerp(FastSettingsReference.cameraVerticalSmoothing * 3f, FastSettingsReference.cameraVerticalSmoothing, Mathf.InverseLerp(150f, 30f, this.car.GetSpeed()));
			this.goToUpPosition = Mathf.Lerp(this.goToUpPosition, this.guide.GetComponent<Rigidbody>().velocity.y, verticalSmoothing);
			if (this.goToUpPosition > 0f)
			{
				// When rising, the offset follows 2.75 × the smoothed vertical velocity, capped by
				// the look pitch; when falling, it uses 4 × that velocity, kept within ±30.
				this.up = Mathf.Clamp(2.75f * this.goToUpPosition, 0f, eulerAngles.x);
			}
			else
			{
				this.up = Mathf.Clamp(4f * this.goToUpPosition, -30f, 30f);
			}
			// +1 when the guide's local yaw is 180° or more, otherwise −1.
			float sideSign = ((this.guide.transform.localEulerAngles.y >= 180f) ? 1f : -1f);
			// 0.5 / v²: a car at rest gives infinity, which the check below resets to 0 along
			// with NaN.
			float halfInverseSqrSpeed = 0.5f / this.car.rb.velocity.sqrMagnitude;
			if (float.IsNaN(halfInverseSqrSpeed) || float.IsInfinity(halfInverseSqrSpeed))
			{
				halfInverseSqrSpeed = 0f;
			}
			// The previous side is scaled by 4, nudged 0.03 toward sideSign, increased by the drag
			// terms over the speed, and clamped to ±3. For example, side 0.5 with no drag and
			// sideSign +1 gives 2.03.
			this.side = Mathf.Clamp(4f * this.side + 0.03f * sideSign + (10f * this.car.isLastDrag + 4f * this.car.isDrabbing) * halfInverseSqrSpeed, -3f, 3f);
			if (this.car.IsGrounded)
			{
				// suspensionDistance is mapped by (d − 0.5) × 3.4 into [−1, 0.5], blended from −1
				// by the smoothed-distance curve, and negated. For example, d = 0.6 gives 0.34,
				// and with a curve value of 1 upMult is −0.34.
				this.upMult = -Mathf.Lerp(-1f, Mathf.Clamp((this.car.suspensionDistance - 0.5f) * 3.4f, -1f, 0.5f), this.car.SmoothedDistanceCurve.Evaluate(this.car.SmoothedDistance));
				if (this.car.bc.transform.position.y > this.car.speedmeterUpDistance)
				{
					// Above speedmeterUpDistance, upMult fades linearly to 0 over 2 units of
					// height; for example, 1 unit above halves it.
					this.upMult *= 1f - Mathf.Clamp((this.car.bc.transform.position.y - this.car.speedmeterUpDistance) / 2f, 0f, 1f);
				}
				// Reads the gravity transform's quaternion z and w components directly: +1 when
				// either lies in (0, 0.707), else −1. The sign is then eased in at 10% per frame.
				sideSign = (((this.car.gravityTransform.transform.rotation.z < 0.707 && this.car.gravityTransform.transform.rotation.z > 0f) || (this.car.gravityTransform.transform.rotation.w < 0.707 && this.car.gravityTransform.transform.rotation.w > 0f)) ? 1f : -1f);
				this.fluidSideSign = Mathf.Lerp(this.fluidSideSign, sideSign, 0.1f);
				// When the gravity euler magnitude grows past previousGravity, side is pushed one
				// way, and when it shrinks, the other way, by 0.22 of the drag terms.
				if (this.car.previousGravity.sqrMagnitude < this.car.gravityTransform.transform.eulerAngles.sqrMagnitude)
				{
					this.side += this.fluidSideSign * ((10f * this.car.isLastDrag + 8f * this.car.isDrabbing) * halfInverseSqrSpeed) * 0.22f;
				}
				if (this.car.previousGravity.sqrMagnitude > this.car.gravityTransform.transform.eulerAngles.sqrMagnitude)
				{
					this.side -= this.fluidSideSign * ((10f * this.car.isLastDrag + 8f * this.car.isDrabbing) * halfInverseSqrSpeed) * 0.22f;
				}
			}
			else
			{
				// In the air, the vertical target is cleared when wasGrounded is set.
				if (this.car.wasGrounded)
				{
					this.goToUpPosition = 0f;
				}
				this.fluidSideSign = 0f;
			}
			// A car roll between 170° and 190° fades the side yaw out. Otherwise it eases toward 1
			// while velocityDampenTimer is positive and toward 0 when not, since a bool's hash
			// code is 1 or 0.
			if (this.car.transform.eulerAngles.z > 170f && this.car.transform.eulerAngles.z < 190f)
			{
				this.rollCrashLerp = Mathf.Lerp(this.rollCrashLerp, 0f, 0.2f);
			}
			else
			{
				this.rollCrashLerp = Mathf.Lerp(this.rollCrashLerp, (this.car.velocityDampenTimer > 0f).GetHashCode(), 0.05f);
			}
			this.rotation = global::UnityEngine.Quaternion.Euler(new Vector3(this.smoothedVelocityUp * 0.2f, this.eulerInertia.y + this.side * 8f * this.rollCrashLerp, this.rollInertia));
			Quaternion flyingRotation = global::UnityEngine.Quaternion.Euler(new Vector3(0f, this.rollInertia, this.eulerInertia.z));
			this.flyingLerpedBack = Mathf.Lerp(this.flyingLerpedBack, -this.car.isFlying.GetHashCode(), 0.1f);
			this.rotation = global::UnityEngine.Quaternion.Slerp(this.rotation, flyingRotation, this.flyingLerpedBack);
			// Eased between the car's and the guide's vertical speeds, negated while following
			// inverse; the result feeds the pitch of the next frame's rotation.
			this.smoothedVelocityUp = Mathf.Lerp((!this.followingInverse) ? this.car.rb.velocity.y : (-this.car.rb.velocity.y), (!this.followingInverse) ? this.guide.GetComponent<Rigidbody>().velocity.y : (-this.guide.GetComponent<Rigidbody>().velocity.y), verticalSmoothing);
			// The target point lies cameraDistance behind the guide along the rotation's forward
			// axis.
			this.baseMainCameraPosition = this.guide.transform.position - this.rotation * Vector3.forward * FastSettingsReference.cameraDistance;
			this.mainCameraPosition.position = Vector3.Lerp(this.mainCameraPosition.position, this.baseMainCameraPosition, FastSettingsReference.cameraVerticalSmoothing);
			this.mainCameraPosition.rotation = global::UnityEngine.Quaternion.Lerp(this.mainCameraPosition.rotation, this.rotation, FastSettingsReference.cameraVerticalSmoothing);
		}
	}

	public CameraGuideScript guide;

	public New_ControlCar car;

	public Transform mainCameraPosition;

	public AnimationCurve smoothCurve;

	public Vector3 baseMainCameraPosition;

	public Quaternion inertia;

	public Vector3 eulerInertia;

	public Quaternion inertia2;

	public Vector3 eulerInertia2;

	public float side;

	public float up;

	public float upMult;

	public float rollCrashLerp;

	public float fluidSideSign;

	public float flyingLerpedBack;

	public float goToUpPosition;

	public float smoothedVelocityUp;

	public float rollInertia;

	public Quaternion rotation;

	public float verticalSmoothing;

	public float horizontalSmoothing;

	/// <summary>
	/// Kept in step with the guide by SetFollowReverse.
	/// </summary>
	public bool followingInverse;
}
