using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Poses the driver's hands for driving or for the ragdoll, and keeps the limb renderers and
/// hues the ragdoll switches to.
/// </summary>
public class FakeRagdollManager : MonoBehaviour
{
	public Transform leftHand;

	public Transform rightHand;

	public bool ragdolled;

	public Vector3 storePosition;

	public Vector3 storePositionRight;

	public Vector3 storePositionRagdoll;

	public Vector3 storePositionRightRagdoll;

	public Vector3 storeRotation;

	public Vector3 storeRotationRight;

	public List<SkinnedMeshRenderer> activeOnDisable = new List<SkinnedMeshRenderer>();

	public List<SkinnedMeshRenderer> activeOnrUpdatePose = new List<SkinnedMeshRenderer>();

	/// <summary>
	/// The limb and ragdoll colour values, 0 to 50, in the order SetupCar gives them.
	/// </summary>
	public List<float> storedHues = new List<float>();

	/// <summary>
	/// The soapbox the driver sits in.
	/// </summary>
	public Object sb;

	/// <summary>
	/// The driving pose: hands at the stored positions and rotations.
	/// </summary>
	public void SetPosture()
	{
		Pose(storePosition, storePositionRight);
	}

	/// <summary>
	/// The ragdoll pose: hands at the stored ragdoll positions.
	/// </summary>
	public void SetPostureRagdoll()
	{
		Pose(storePositionRagdoll, storePositionRightRagdoll);
	}

	private void Pose(Vector3 left, Vector3 right)
	{
		if (leftHand)
		{
			leftHand.localPosition = left;
			leftHand.localEulerAngles = storeRotation;
		}
		if (rightHand)
		{
			rightHand.localPosition = right;
			rightHand.localEulerAngles = storeRotationRight;
		}
	}
}
