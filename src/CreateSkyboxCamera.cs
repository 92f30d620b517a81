/*
 * Sets up the base camera to clear to the skybox with deferred lighting and the base layers, then
 * starts the sound-distance helper; Start and ForceStart both run DoStart, which returns early
 * while isStarted is true. The SetClearFlags coroutine waits 0.1 s of real time, then gives each
 * base camera skybox clearing and each sky camera the sky layers. The first-person and look-back
 * base cameras also draw the first-person layers.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

public class CreateSkyboxCamera : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ForceStart()
	{
		this.DoStart();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoStart()
	{
		if (this.isStarted)
		{
			return;
		}
		this.baseCamera.clearFlags = CameraClearFlags.Skybox;
		this.baseCamera.cullingMask = (this.baseCameraMask | this.baseCameraMask);
		this.baseCamera.renderingPath = RenderingPath.DeferredLighting;
		this.sound.DoStart();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		this.DoStart();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public IEnumerator SetClearFlags()
	{
		// This is a real-time wait, so it still ends when the time scale is 0.
		yield return new WaitForSecondsRealtime(0.1f);
		this.baseCamera.clearFlags = CameraClearFlags.Skybox;
		this.baseCamera.cullingMask = (this.baseCameraMask | this.baseCameraMask);
		this.skyCamera.cullingMask = this.skyCameraMask;
		this.firstPersonBaseCamera.clearFlags = CameraClearFlags.Skybox;
		this.firstPersonBaseCamera.cullingMask = (this.baseCameraMask | this.firstPersonMask);
		this.firstPersonSkyCamera.cullingMask = this.skyCameraMask;
		this.firstPersonBaseCamera2.clearFlags = CameraClearFlags.Skybox;
		this.firstPersonBaseCamera2.cullingMask = (this.baseCameraMask | this.firstPersonMask);
		this.firstPersonSkyCamera2.cullingMask = this.skyCameraMask;
		this.firstPersonBaseCamera3.clearFlags = CameraClearFlags.Skybox;
		this.firstPersonBaseCamera3.cullingMask = (this.baseCameraMask | this.firstPersonMask);
		this.firstPersonSkyCamera3.cullingMask = this.skyCameraMask;
		this.firstPersonBaseLookBack.clearFlags = CameraClearFlags.Skybox;
		this.firstPersonBaseLookBack.cullingMask = (this.baseCameraMask | this.firstPersonMask);
		this.firstPersonSkyLookBack.cullingMask = this.skyCameraMask;
		yield break;
	}

	public GetSoundDistance sound;

	public Camera baseCamera;

	public Camera skyCamera;

	public LayerMask baseCameraMask;

	public LayerMask firstPersonMask;

	public LayerMask skyCameraMask;

	public Camera firstPersonBaseCamera;

	public Camera firstPersonSkyCamera;

	public Camera firstPersonBaseCamera2;

	public Camera firstPersonSkyCamera2;

	public Camera firstPersonBaseCamera3;

	public Camera firstPersonSkyCamera3;

	public Camera firstPersonBaseLookBack;

	public Camera firstPersonSkyLookBack;

	public bool isStarted;
}
