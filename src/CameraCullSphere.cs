/*
 * At start, turns spherical layer culling on or off for the camera to match the planet-sphere
 * graphics setting.
 */
using System.Runtime.CompilerServices;
using Rewired;
using UnityEngine;

public class CameraCullSphere : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetClipPlanes()
	{
		if (GraphicsMenuReferingTo.usePlanetSphere)
		{
			this.theCamera.layerCullSpherical = true;
			return;
		}
		this.theCamera.layerCullSpherical = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		this.SetClipPlanes();
	}

	public Camera theCamera;
}
