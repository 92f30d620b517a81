using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;

public class SkyboxManager : MonoBehaviour
{
	/// <summary>
	/// Static with a public setter, so any instance may overwrite it, and it may point at a
	/// destroyed manager.
	/// </summary>
	public static SkyboxManager Current { get; set; }

	/// <summary>
	/// The skybox that the skybox editor edits and that levels keep with their custom sky objects.
	/// </summary>
	public static SkyboxCreator_DataObject creator => SharedAppStorageOnlyUseOnStandaloneApp.instance.skyboxObject;

	/// <summary>
	/// The skybox editor's profile and custom sky objects as last taken; Update applies a change.
	/// </summary>
	public string creatorState;

	public string CreatorState()
	{
		return creator.profile + " " + creator.ToRawCustomSkyObjects();
	}

	/// <summary>
	/// The reflection settings as they stand now, and the current skybox drawn when the skybox
	/// editor has it active on start.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		SetPrevReflectionSettings();
		creatorState = CreatorState();
		if (creator.isActiveOnStart)
		{
			SetToSkybox(current, true);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetRealtimeReflectionProbePosition(Vector3 position)
	{
		reflectionProbe_realTime.transform.position = position;
	}

	/// <summary>
	/// A level's skybox: its number, and its custom sky objects (as v15DataJSON keeps them), which
	/// the skybox editor takes.
	/// </summary>
	public void SetToLevelSkybox(int skybox, string skyboxCustom)
	{
		creator.FromV15DataJSON(new v15DataJSON { skybox = skybox, skyboxCustom = skyboxCustom });
		creatorState = CreatorState();
		SetToSkybox(skybox, true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
		Current = this;
	}

	/// <summary>
	/// The skybox manager of the scene, as set in Awake.
	/// </summary>
	public static SkyboxManager of => Current;

	/// <summary>
	/// The skybox number that levels save; the same as current.
	/// </summary>
	public int currentSkybox
	{
		get { return current; }
		set { SetToSkybox(value, false); }
	}

	/// <summary>
	/// Back to the first skybox, so that Start can set the manager up again.
	/// </summary>
	public void Reset()
	{
		SetToSkybox(0, true);
	}

	/// <summary>
	/// Applies the current skybox again, for the editor's refresh.
	/// </summary>
	public void ForceEditing()
	{
		SetToSkybox(current, true);
	}

	/// <summary>
	/// Applies a graphics setting that was just received, by reapplying the current skybox.
	/// </summary>
	public void InstantHandleSettingRecieved(int setting)
	{
		SetToSkybox(current, true);
	}

	/// <summary>
	/// Builds the current skybox again from skyboxSeed, so the same seed gives the same sky.
	/// </summary>
	public void RegenerateSkybox()
	{
		Random.InitState(skyboxSeed);
		SetToSkybox(current, true);
	}

	/// <summary>
	/// Removes the custom sky objects placed under skyObjects.
	/// </summary>
	public void ClearExtraObjects()
	{
		foreach (Transform child in skyObjects)
		{
			Destroy(child.gameObject);
		}
	}

	/// <summary>
	/// A change made in the skybox editor is applied; changed reflection settings bake the probes
	/// again.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		string state = CreatorState();
		if (state != creatorState)
		{
			creatorState = state;
			SetToSkybox(creator.profile, true);
		}
		if (DidReflectionSettingsChange())
		{
			SetPrevReflectionSettings();
			SetToSkybox(current, true);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetSplitscreen(bool isThecase)
	{
		this.isSplitscreen = isThecase;
		// Stops every coroutine on this component, not only sky-related ones.
		this.StopAllCoroutines();
	}

	public void PreviousCurrent()
	{
		SetToSkybox(current - 1, false);
	}

	public void AdvanceCurrent()
	{
		SetToSkybox(current + 1, false);
	}

	/// <summary>
	/// The realtime probe goes where the camera went this frame.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		if (Camera.main != null)
		{
			SetRealtimeReflectionProbePosition(Camera.main.transform.position);
		}
	}

	/// <summary>
	/// 1, 2, 4, 8...: a whole number above 0 with a single bit set.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsPowerOfTwo_2(float number)
	{
		if (number < 1f || number != Mathf.Floor(number))
		{
			return false;
		}
		int whole = (int)number;
		return (whole & (whole - 1)) == 0;
	}

	/// <summary>
	/// A reflection resolution setting is a step of the probe resolutions 16, 32, 64... up to
	/// 2048; a setting that names one of those resolutions itself is taken as it is.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetResolutionFromSettings(int settingsIndex)
	{
		if (settingsIndex >= 16 && IsPowerOfTwo_2(settingsIndex))
		{
			return Mathf.Min(settingsIndex, 2048);
		}
		return 16 << Mathf.Clamp(settingsIndex, 0, 7);
	}

	/// <summary>
	/// Draws a profile: the sky's material, ambient light and fog, the sun, the sky objects it
	/// has, the reflection probes at the resolutions the settings ask for, and for the custom
	/// profile the skybox editor's sky objects; then tells the listeners. A number past either end
	/// of the profiles comes round to the other end. Without dooverride the skybox that is already
	/// current is left as it is.
	/// </summary>
	public void SetToSkybox(int skybox, bool dooverride)
	{
		if (profiles.Count == 0)
		{
			current = skybox;
			return;
		}
		skybox = (skybox % profiles.Count + profiles.Count) % profiles.Count;
		if (skybox == current && !dooverride)
		{
			return;
		}
		current = skybox;
		SkyboxProfile profile = profiles[current];
		BaseGameSettingsScriptableObject settings = PlayerManager.Instance.GameSettings;
		RenderSettings.skybox = profile.skybox;
		RenderSettings.ambientSkyColor = profile.top;
		RenderSettings.ambientEquatorColor = profile.mid;
		RenderSettings.ambientGroundColor = profile.low;
		RenderSettings.fog = profile.FOG_Eanbled;
		RenderSettings.fogDensity = profile.FOG_Density;
		RenderSettings.fogColor = profile.FOG_Color;
		sun.transform.eulerAngles = profile.sunEuler;
		sun.color = settings.lights_toggle_streetlamps ? profile.sunColor : profile.sunColorNoStreetlamps;
		sun.intensity = profile.sunIntensity;
		sun.shadowStrength = profile.shadowIntensity;
		sun_object.SetActive(profile.have_sun);
		brightsun_object.SetActive(profile.have_brightsun);
		moon_object.SetActive(profile.have_moon);
		stars_object.SetActive(profile.have_stars);
		lazercity_object.SetActive(profile.have_lazercity);
		lazercity_backlight.SetActive(profile.have_lazercityBacklight);
		cloud_overcast.SetActive(profile.have_cloud_overcast);
		bloodmoon_object.SetActive(profile.have_bloodmoon);
		reflectionProbe.resolution = GetResolutionFromSettings(settings.v16_baked_reflection_resolution);
		reflectionProbe_realTime.enabled = settings.v16_realtime_reflections;
		reflectionProbe_realTime.resolution = GetResolutionFromSettings(settings.v16_realtime_reflection_resolution);
		ClearExtraObjects();
		if (current == (int)SkyboxCreator_DataObject.SkyboxCreator_Profiles.Custom)
		{
			// Each sky object is its type's prefab, in sort order, with the material of its clip
			// plane; objects that turn off self rotation or big scale keep the prefab's.
			SkyboxV17Prefabs prefabs = SkyboxV17Prefabs.Instance;
			foreach (SkyboxCreator_DataObject_SkyObjectSettings skyObject in creator.skyObjects.OrderBy(o => o.sortOrder))
			{
				SkyboxV17Object made = Instantiate(prefabs.skyboxObjects[skyObject.skyboxType], skyObjects);
				made.transform.localPosition = skyObject.position.ConvertToVector3();
				if (!made.disableEulerSelf)
				{
					made.transform.localEulerAngles = skyObject.rotation.ConvertToVector3();
				}
				if (!made.disableBigScale)
				{
					made.transform.localScale = new Vector3(skyObject.scale.x, skyObject.scale.y, 1f);
				}
				made.childRenderer.sharedMaterial = prefabs.materials.list[skyObject.orientation];
			}
		}
		skyboxChanged.Invoke();
	}

	/// <summary>
	/// Keeps the reflection settings as they are now, to tell a change by.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPrevReflectionSettings()
	{
		BaseGameSettingsScriptableObject settings = PlayerManager.Instance.GameSettings;
		prev_baked_reflection_resolution = settings.v16_baked_reflection_resolution;
		prev_baked_reflections_gray_baseplate = settings.v16_baked_reflections_gray_baseplate;
		prev_realtime_reflections = settings.v16_realtime_reflections;
		prev_realtime_reflection_resolution = settings.v16_realtime_reflection_resolution;
		prev_realtime_reflection_draw_distance = settings.v16_realtime_reflection_draw_distance;
		prev_reflections_realtime_boxsize = settings.v16_reflections_realtime_boxsize;
		prev_reflections_time_slicing_quality = settings.v16_reflections_time_slicing_quality;
		prev_reflections_disalbeParticles = settings.v16_disableParticleReflections;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool DidReflectionSettingsChange()
	{
		BaseGameSettingsScriptableObject settings = PlayerManager.Instance.GameSettings;
		return prev_baked_reflection_resolution != settings.v16_baked_reflection_resolution
			|| prev_baked_reflections_gray_baseplate != settings.v16_baked_reflections_gray_baseplate
			|| prev_realtime_reflections != settings.v16_realtime_reflections
			|| prev_realtime_reflection_resolution != settings.v16_realtime_reflection_resolution
			|| prev_realtime_reflection_draw_distance != settings.v16_realtime_reflection_draw_distance
			|| prev_reflections_realtime_boxsize != settings.v16_reflections_realtime_boxsize
			|| prev_reflections_time_slicing_quality != settings.v16_reflections_time_slicing_quality
			|| prev_reflections_disalbeParticles != settings.v16_disableParticleReflections;
	}

	public TextMeshProUGUI optionalDebugText;

	[Header("Profile Manager")]
	public List<SkyboxProfile> profiles;

	/// <summary>
	/// Index into profiles; it must stay below profiles.Count to be valid.
	/// </summary>
	public int current;

	/// <summary>
	/// Seed of the random parts of the skybox.
	/// </summary>
	public int skyboxSeed;

	[Header("Assign Stuff")]
	public Light sun;

	public HxVolumetricLight volumeLight;

	public ReflectionProbe reflectionProbe;

	/// <summary>
	/// SerializeField is redundant on a public field.
	/// </summary>
	[SerializeField]
	public ReflectionProbe reflectionProbe_realTime;

	[Header("v16 Skybox")]
	public Transform skyObjects;

	public Cubemap cubemap;

	public Camera cubemapGenerator;

	public Material cubemapSkybox;

	public MeshRenderer grayBaseplate;

	/// <summary>
	/// Two masks split in-game static baking from all other cases.
	/// </summary>
	public LayerMask inGameStaticReflectionProbeLayerMask;

	public LayerMask anyOtherSituationReflectionProbeLayerMask;

	/// <summary>
	/// Realtime probe masks come in pairs, with and without particles.
	/// </summary>
	public LayerMask realtimeMask_noParticles;

	public LayerMask realtimeMask_regular;

	public Material defaultGrayMaterial;

	[Header("Sky Objects")]
	public GameObject sun_object;

	public GameObject brightsun_object;

	public GameObject moon_object;

	public GameObject stars_object;

	public GameObject lazercity_object;

	public GameObject lazercity_backlight;

	public GameObject cloud_overcast;

	public GameObject bloodmoon_object;

	[Header("Glass")]
	public GameObject glass;

	public GameObject[] glassOutlineThingies;

	/// <summary>
	/// From 0 (clear) to 1.
	/// </summary>
	public float glassTransparency;

	public float glassRotationMultiplier = 1f;

	/// <summary>
	/// "Auto", "None" (outer only) or a colour name for the level's border colours.
	/// </summary>
	public string color_inner = "Auto";

	public string color_outer = "Auto";

	public LevelColors levelColors = new LevelColors();

	/// <summary>
	/// The level's border colours: the automatic glass colour and the named choices.
	/// </summary>
	[System.Serializable]
	public class LevelColors
	{
		public Color colorBorderGlass;

		public Color[] borderColors = new Color[0];
	}

	[Header("Other")]
	public UnityEngine.Events.UnityEvent skyboxChanged;

	public bool isSplitscreen;

	/// <summary>
	/// Temporary mip value kept on the component.
	/// </summary>
	public int mipmaptemp;

	/// <summary>
	/// Snapshot of the v16 reflection settings; each prev_ field mirrors one setting, and a new
	/// reflection setting needs a matching field.
	/// </summary>
	public int prev_baked_reflection_resolution;

	public bool prev_baked_reflections_gray_baseplate;

	public bool prev_realtime_reflections;

	public int prev_realtime_reflection_resolution;

	public float prev_realtime_reflection_draw_distance;

	public float prev_reflections_realtime_boxsize;

	public int prev_reflections_time_slicing_quality;

	public bool prev_reflections_disalbeParticles;
}
