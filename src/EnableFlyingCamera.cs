/*
 * Each frame, while the master canvas is shown and the player's own car is active, button 22
 * (unless chat is being written) or the 1 key calls DoFlyingCamera. That method does nothing while
 * the manager reports a flying camera active; otherwise it calls the manager's ToggleFlyingCamera
 * with false and flips the flyingCamera object.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class EnableFlyingCamera : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
		this.cc = base.GetComponent<New_ControlCar>();
		if (this.manager == null)
		{
			this.manager = base.GetComponent<PlayerManager>();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		if (!this.cc.masterCanvas.gameObject.activeInHierarchy || !this.manager.ownPlayableCar.activeSelf)
		{
			return;
		}
		if ((this.cc.rw.GetButtonDown(22) && !this.manager.chat.isWriting) || Input.GetKeyDown(KeyCode.Alpha1))
		{
			this.DoFlyingCamera();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoFlyingCamera()
	{
		if (this.manager.IsFlyingCameraActive())
		{
			return;
		}
		this.manager.ToggleFlyingCamera(false);
		this.flyingCamera.SetActive(!this.flyingCamera.activeInHierarchy);
	}

	public GameObject flyingCamera;

	public New_ControlCar cc;

	public PlayerManager manager;
}
