/*
 * Turns a sunflower block's head toward the sky's sun, or points it down when the sky hides its
 * sun. An inspector toggle, alwaysOn, keeps the head facing the sun either way; the toggle is
 * stored at valueNR in the property list and shown in the bridge. Both the toggle's change event
 * and the skybox manager's change event end in UpdateLight. Start subscribes to the skybox and
 * OnDestroy unsubscribes.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using UnityEngine.Events;

public class BlockEdit_RotateSunfllower : BlockEdit
{
    public BlockProperties properties;

    public LEV_InspectorBridge bridge;
    public Transform sunflowerHead;
    /// <summary>
    /// Slot of the alwaysOn toggle in both the property list and the bridge.
    /// </summary>
    public int valueNR = 0;

	public bool alwaysOn = false;

	public UnityAction 
		ACTION_lightValueChanged = null,
		Action_SkyboxChanged = null;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
	{
		ACTION_lightValueChanged = LightValueChanged;
		// Made in Awake so that Start can subscribe it.
		Action_SkyboxChanged = SkyboxChanged;
		bridge.GetValueChanged(valueNR).AddListener(ACTION_lightValueChanged);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
	{
		// The head follows the sky's sun from now on: at once, and whenever the skybox changes.
		SkyboxManager.Current.skyboxChanged.AddListener(Action_SkyboxChanged);
		// Aligns the head at once instead of waiting for the first skybox change.
		SkyboxChanged();
	}

	/// <summary>
	/// A removed sunflower no longer follows the skybox.
	/// </summary>
	public void OnDestroy()
	{
		// The manager may already be gone when this block is destroyed, so it is checked before
		// removing the listener.
		if (SkyboxManager.Current != null)
		{
			SkyboxManager.Current.skyboxChanged.RemoveListener(Action_SkyboxChanged);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Restart()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SkyboxChanged()
	{
		UpdateLight(true);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LightValueChanged()
	{
		// Only exactly 1 counts as on.
		alwaysOn = bridge.GetFloatValue(valueNR) == 1f;
		SavePropertiesToMain(true);
		UpdateLight(false);
	}    

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
	{
		alwaysOn = properties2.properties[valueNR] == 1f;
		UpdateLight(true);
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SavePropertiesToMain(bool breakValidation)
	{
		properties2.properties[valueNR] = alwaysOn ? 1f : 0f;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void CreateBlock(BlockProperties prop)
    {
		// A new block starts with the toggle as it is set.
		while (prop.properties.Count <= valueNR)
		{
			prop.properties.Add(0f);
		}
		SavePropertiesToMain(false);
		LoadProperties();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateLight(bool loadedValue)
	{
		// While the sky shows its sun (or always, when always on) the head faces the sun's light;
		// otherwise it hangs down.
		SkyboxManager skybox = SkyboxManager.Current;
		if (alwaysOn || skybox.sun_object.activeSelf)
		{
			// The sun transform's forward is its light direction, so looking along its negative
			// points the head back at the light. A sun shining straight down has forward (0, -1,
			// 0), which turns the head straight up. This sets a world rotation.
			sunflowerHead.rotation = Quaternion.LookRotation(-skybox.sun.transform.forward);
		}
		else
		{
			// The fallback is local: the head tips 90 degrees about its own x axis, whatever the
			// block's orientation.
			sunflowerHead.localRotation = Quaternion.Euler(90f, 0f, 0f);
		}
		bridge.ShowFloatValue(valueNR, alwaysOn ? 1f : 0f);
	}
}
