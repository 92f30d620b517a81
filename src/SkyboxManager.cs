using System.Collections.Generic;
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

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetRealtimeReflectionProbePosition(Vector3 position)
	{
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
		set { current = value; }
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

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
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
	}

	public void AdvanceCurrent()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsPowerOfTwo_2(float number)
	{
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetResolutionFromSettings(int settingsIndex)
	{
		return 0;
	}

	public void SetToSkybox(int skybox, bool dooverride)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPrevReflectionSettings()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool DidReflectionSettingsChange()
	{
		return false;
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
