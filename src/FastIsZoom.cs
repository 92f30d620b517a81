/*
 * Sets the speed-dependent field of view and the chromatic aberration for the player camera. Awake
 * matches spherical culling to the graphics setting and stretches the far clip plane for large
 * render distances. With no PostProfile, Awake also finds the manager's volume and, based on
 * pause, decides whether the private or the global aberration carries the user's settings. Each
 * frame, Update gives the private aberration the user's settings when the car is not watched and
 * zeroes it when it is, and narrows the view from 107° to 70° as speed rises.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class FastIsZoom : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
		if (GraphicsMenuReferingTo.usePlanetSphere)
		{
			this.thisCamera.layerCullSpherical = true;
		}
		else
		{
			this.thisCamera.layerCullSpherical = false;
		}
		if (GraphicsMenuReferingTo.renderDistance >= 300f)
		{
			// For example, a render distance of 300 gives a far plane of 3000; below 300 the
			// camera keeps its own value.
			this.GetComponent<Camera>().farClipPlane = (float)GraphicsMenuReferingTo.renderDistance * 10f;
		}
		if (this.manager == null)
		{
			this.manager = base.GetComponentInParent<PlayerManager>();
		}
		if (this.PostProfile == null)
		{
			// Fetched only when both are unset; TryGetSettings returns the profile's
			// ChromaticAberration through the out argument.
			if (this.volume == null && this.globalAbberation == null)
			{
				this.volume = this.manager.GetComponent<PostProcessVolume>();
				this.volume.profile.TryGetSettings<ChromaticAberration>(out this.globalAbberation);
				this.globalAbberation.active = false;
			}
			// When paused, the private effect gets the user settings and the global one is off;
			// when running, the reverse.
			if (PauseHandlerSingleton.GetInstance().isPaused)
			{
				if (this.privateAbberation != null)
				{
					this.privateAbberation.intensity.Override(GraphicsMenuReferingTo.chromeAbberrationIntensity);
					this.privateAbberation.active = GraphicsMenuReferingTo.useChromeAbberration;
				}
				if (this.globalAbberation != null)
				{
					this.globalAbberation.intensity.Override(0f);
					this.globalAbberation.active = false;
					return;
				}
			}
			else
			{
				if (this.privateAbberation != null)
				{
					this.privateAbberation.intensity.Override(0f);
					this.privateAbberation.active = false;
				}
				if (this.globalAbberation != null)
				{
					this.globalAbberation.intensity.Override(GraphicsMenuReferingTo.chromeAbberrationIntensity);
					this.globalAbberation.active = GraphicsMenuReferingTo.useChromeAbberration;
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		if (this.cc == null)
		{
			return;
		}
		// A watched car turns the private effect off and leaves the global one active at zero
		// intensity.
		if (this.cc.isBeingWatched)
		{
			if (this.privateAbberation != null)
			{
				this.privateAbberation.intensity.Override(0f);
				this.privateAbberation.active = false;
			}
			if (this.globalAbberation != null)
			{
				this.globalAbberation.intensity.Override(0f);
				this.globalAbberation.active = true;
			}
		}
		else
		{
			if (this.privateAbberation != null)
			{
				this.privateAbberation.intensity.Override(GraphicsMenuReferingTo.chromeAbberrationIntensity);
				this.privateAbberation.active = GraphicsMenuReferingTo.useChromeAbberration;
			}
			if (this.globalAbberation != null)
			{
				this.globalAbberation.intensity.Override(0f);
				this.globalAbberation.active = false;
			}
		}
		// Speed × 3, placed between baseSpeed and zoomSpeed and shaped by zoomCurve, picks the
		// field of view: 0 gives 107°, 1 gives 70° and 0.5 gives 88.5°.
		this.thisCamera.fieldOfView = Mathf.Lerp(107f, 70f, this.zoomCurve.Evaluate(Mathf.InverseLerp(this.baseSpeed, this.zoomSpeed, this.cc.GetSpeed() * 3f)));
	}

	public PostProcessProfile PostProfile;

	public Camera thisCamera;

	public New_ControlCar cc;

	public float baseSpeed;

	public float zoomSpeed;

	public AnimationCurve zoomCurve;

	public PlayerManager manager;

	public PostProcessVolume volume;

	public ChromaticAberration globalAbberation;

	public ChromaticAberration privateAbberation;

	public bool doAbberation;
}
