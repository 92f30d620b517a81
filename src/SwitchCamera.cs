using UnityEngine;

/// <summary>
/// Links the camera manager to the reset readiness component, and switches the soapbox's race
/// camera.
/// </summary>
public class SwitchCamera : MonoBehaviour
{
	public SoapboxCameraManager soapboxCameraManager;

	public ReadyToReset readyToReset;

	/// <summary>
	/// The soapbox's own camera forward, set when the soapbox is built.
	/// </summary>
	public Vector3 defaultForward;

	/// <summary>
	/// 0 is the third-person camera, 1 to 3 the bonnet, bumper and static first-person cameras;
	/// only the chosen one is left enabled, and looking back ends.
	/// </summary>
	public void SwitchTo(int state)
	{
		SoapboxCameraManager manager = this.soapboxCameraManager;
		manager.currentCameraState = state;
		manager.isFirstPerson = state != 0;
		manager.lookingBack = false;
		manager.cam3.enabled = state == 0;
		manager.cam1_bonnet.enabled = state == 1;
		manager.cam1_bumper.enabled = state == 2;
		manager.cam1_static3.enabled = state == 3;
		manager.cam1_lookback.enabled = false;
	}
}
