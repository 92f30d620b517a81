/*
 * Show records the requested controller type and hardware GUID. Cancel only hides the popup.
 * PressCancelDelayed waits until the end of the frame before cancelling.
 */
using Rewired;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class PressButtonPopup : MonoBehaviour
{
	public GenericButton PopupButton;
	public UnityEvent<Controller> OnControllerPressed;
	public ControllerType RequestedType;
	public System.Guid RequestedGuid;

	public void Show(ControllerType type, System.Guid hardwareguid)
	{
		RequestedType = type;
		RequestedGuid = hardwareguid;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Stops waiting: no controller is reported.
	/// </summary>
	public void Cancel()
	{
		Hide();
	}

	public IEnumerator PressCancelDelayed()
	{
		yield return new WaitForEndOfFrame();
		Cancel();
		yield break;
	}
}
