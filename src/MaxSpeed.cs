using UnityEngine;

/// <summary>
/// Top-speed settings: drag is taken from a curve, with maxDrag as its upper scale.
/// </summary>
public class MaxSpeed : MonoBehaviour
{
	public New_ControlCar cc;

	public Rigidbody rb;

	public float maxSpeed;

	public float speedRamp;

	public float maxDrag;

	public AnimationCurve dragCurve;

	/// <summary>
	/// The top speed in force now; a slipstream raises it and ResetSpeed gives back maxSpeed.
	/// </summary>
	public float currentMaxSpeed;

	public void Awake()
	{
		ResetSpeed();
	}

	public void ResetSpeed()
	{
		currentMaxSpeed = maxSpeed;
	}
}
