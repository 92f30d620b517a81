/*
 * Switches photo mode for the spectator camera. Update toggles it when CanEnablePhotoMode allows
 * and either the focus group steps to its next entry or mouse button 0 is clicked. Leaving photo
 * mode stops the photo camera and takes a full-screen screenshot before the spectator UI is
 * toggled and isPhotoMode flips. The camera getters return the photo (nikon) camera in photo mode
 * and the flying camera otherwise. ResetMouseAfterXFixedFrames and ResetMouseLater wait out
 * physics steps and then relock and hide the cursor.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using static Steam_TheAchiever;
using UnityEngine;

public partial class EnableFlyingCamera2 : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		if (this.CanEnablePhotoMode() && (this.FlyingCamera.focusGroup.Next(this.master.Input.FocusCurrentAction) || this.master.Input.CameraMouseClickAction(0)))
		{
			this.ToggleFlyingCamera();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public SpectatorZeepkistTarget GetSpectatorTarget()
	{
		// TryGetCurrentTarget fills currentTarget through the out argument, so the field holds its
		// result even when null is returned.
		if (this.SpectatorCameraUI.TryGetCurrentTarget(out this.currentTarget, this.master.Ghosts, this.master.onlineManager))
		{
			return this.currentTarget;
		}
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Transform GetCameraTransform()
	{
		if (!this.isPhotoMode)
		{
			return this.FlyingCamera.Camera.transform;
		}
		return this.FlyingCamera.NikonCamera.transform;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Vector3 GetCameraPosition()
	{
		return this.GetCameraTransform().position;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Quaternion GetCameraRotation()
	{
		return this.GetCameraTransform().rotation;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ToggleFlyingCamera()
	{
		if (this.isPhotoMode)
		{
			this.FlyingCamera.StopRecording();
			this.master.TwitterBird.TakeScreenshot(Screen.width, Screen.height, true, false);
		}
		this.SpectatorCameraUI.Toggle();
		this.isPhotoMode = !this.isPhotoMode;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CanEnablePhotoMode()
	{
		// Chat must be empty; with the leaderboard up, the flying camera must also be in its
		// alternate state.
		if (!this.SpectatorCameraUI.Hud.IsLeaderboardActive)
		{
			return this.master.Input.OnlineChat.IsEmpty();
		}
		return this.master.Input.OnlineChat.IsEmpty() && this.FlyingCamera.alternateCameraState;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ToggleFlyingCamera(bool endOfRound)
	{
	}

	/// <summary>
	/// After the given number of fixed steps the cursor is locked and hidden again, so the camera
	/// takes the mouse back; 0 does it at once.
	/// </summary>
	public void ResetMouseAfterXFixedFrames(int frames)
	{
		if (frames <= 0)
		{
			Cursor.lockState = CursorLockMode.Locked;
			Cursor.visible = false;
			return;
		}
		base.StartCoroutine(this.ResetMouseLater(frames));
	}

	public IEnumerator ResetMouseLater(int frames)
	{
		// Each WaitForFixedUpdate waits one physics step, so frames = 3 relocks the cursor after
		// three steps.
		for (int i = 0; i < frames; i++)
		{
			yield return new WaitForFixedUpdate();
		}
		this.ResetMouseAfterXFixedFrames(0);
	}

	[Header("References")]
	[SerializeField]
	public GameMaster master;

	[SerializeField]
	public SpectatorCameraUI SpectatorCameraUI;

	[SerializeField]
	public FlyingCameraScript FlyingCamera;

	public bool isPhotoMode;

	public SpectatorZeepkistTarget currentTarget;

	public SpectatorNetworkIdentity spectatorNetworkIdentity;
}
