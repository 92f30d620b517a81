using UnityEngine;

/// <summary>
/// Scene links and state for the soapbox race cameras: third person, several first-person views and
/// a look-back view.
/// </summary>
public class SoapboxCameraManager : MonoBehaviour
{
	[Header("References")]
	public New_ControlCar cc;

	public CameraGuideFollower follower;

	[Header("Cameras")]
	public Camera cam3;

	public Camera cam1_bonnet;

	public Camera cam1_bumper;

	public Camera cam1_static3;

	public Camera cam1_lookback;

	[Header("State")]
	public int currentCameraState;

	public bool isFirstPerson;

	/// <summary>
	/// Remembers the camera that was active before the flying camera, so that view can be restored
	/// later.
	/// </summary>
	public int cameraBeforeFlyingCamera;

	public bool lookingBack;

	/// <summary>
	/// Same kind of saved state as the flying camera slot, kept separately for the paraglider.
	/// </summary>
	public int cameraBeforeParaglider;

	/// <summary>
	/// Shows the first-person bonnet view (state 1) or the third-person view (state 0), and makes it
	/// the player's active camera.
	/// </summary>
	public void SetFirstPerson(bool firstPerson)
	{
		isFirstPerson = firstPerson;
		currentCameraState = firstPerson ? 1 : 0;
		cam1_bonnet.enabled = firstPerson;
		cam3.enabled = !firstPerson;
		PlayerManager.Instance.SetActiveCameraReference(cc.playerNum - 1, firstPerson ? cam1_bonnet : cam3, cc.rb);
	}
}
