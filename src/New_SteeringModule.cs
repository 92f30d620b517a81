using UnityEngine;

/// <summary>
/// Holds steering settings and state of a wheel.
/// </summary>
public class New_SteeringModule : MonoBehaviour
{
    /// <summary>
    /// Selects slip-catch steering behaviour for this wheel.
    /// </summary>
    public bool isSlipcatch;
	public New_ControlCar cc;
	public New_CustomWheel wheel;
	/// <summary>
	/// Curve that sets how steering changes between the minimum and maximum bounds below.
	/// </summary>
	public AnimationCurve lerpCurve;
	public float maxSteerAngle;
	public float minSteerAngle;
	/// <summary>
	/// Offroad steering limits, used in place of the normal ones on offroad ground.
	/// </summary>
	public float maxSteerAngle_offroad;
	public float minSteerAngle_offroad;
	public float ackermannRatio;
	public float minCatch;
	public float maxCatch;
	public float catchAmount;
	public float maxSteeringVelocity;
	public float minSteeringVelocity;
	public float inputDeltaRate;
	public float handBrakeMultiplier;
	public float straightSlipCatchMultiplier;
	public float countersteerDriftMultiplier;
	/// <summary>
	/// Offroad.
	/// </summary>
	[Header("Offroad")]
	public float minCatch_offroad;
	public float maxCatch_offroad;
	public float catchAmount_offroad;
	/// <summary>
	/// Which side of the car this steering wheel is on.
	/// </summary>
	public PoliticalSpectrum spectrum;

	public DamageWheel damageWheel;
	public DamageCharacterScript damageDude;
	public float currentInput;
	public float realTurn;
	/// <summary>
	/// Ackermann modified.
	/// </summary>
	public float effectiveAckermann;
	public float lerpedCatch;
	/// <summary>
	/// Angle of wheel.
	/// </summary>
	public float wheelTurningAngle;
	public float lerpedWheelTurningAngle;
	/// <summary>
	/// How upright the car must be, as a dot product with world up, for this wheel to steer.
	/// </summary>
	public float upDot;

	/// <summary>
	/// Faces the wheel straight ahead with no input, as at the start of a race.
	/// </summary>
	public void SetUpFace()
	{
		currentInput = 0f;
		realTurn = 0f;
		wheelTurningAngle = 0f;
		lerpedWheelTurningAngle = 0f;
		transform.localRotation = Quaternion.identity;
	}

	/// <summary>
	/// Side setting with explicit values: Left is 0 and Right is 1.
	/// </summary>
	public enum PoliticalSpectrum
	{
		Left = 0,
		Right = 1,
	}
}
