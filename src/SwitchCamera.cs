using UnityEngine;

/// <summary>
/// Links the camera manager to the reset readiness component; only fields are declared.
/// </summary>
public class SwitchCamera : MonoBehaviour
{
	public SoapboxCameraManager soapboxCameraManager;

	public ReadyToReset readyToReset;
}
