/*
 * Holds a slowster's top speed, acceleration and two flags that choose whether it acts on
 * Zeepkists and on other objects. The four values are kept at four indexes in the property list
 * and the bridge. A change to any of the four slots runs BoosterValueChanged, which rereads all
 * four, saves them and applies them. UpdateBooster copies the values straight onto the Slowster
 * component and shows them in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public  class BlockEdit_Slowster :BlockEdit
{

	[Header("Physics Affection")]
	public int NUMBER_AffectZeepkists;
	/// <summary>
	/// Stored as 1 or 0; only exactly 1 loads as true.
	/// </summary>
	public bool affectZeepkists;
	public int NUMBER_AffectObjects;
	public bool affectObjects;

    public Slowster slowScript;
    /// <summary>
    /// Slot index for maxVelocity.
    /// </summary>
    public int boosterValueNR;
    public LEV_InspectorBridge bridge;
    /// <summary>
    /// Slot index for acceleration.
    /// </summary>
    public int boosterAccelerationNR;

    /// <summary>
    /// Becomes slowScript.top_speed.
    /// </summary>
    public float maxVelocity;
    public float acceleration;

    public UnityAction ACTION_boosterValueChanged = null;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
    {
		ACTION_boosterValueChanged = BoosterValueChanged;
		bridge.GetValueChanged(boosterValueNR).AddListener(ACTION_boosterValueChanged);
		bridge.GetValueChanged(boosterAccelerationNR).AddListener(ACTION_boosterValueChanged);
		// All four slots share one handler.
		bridge.GetValueChanged(NUMBER_AffectZeepkists).AddListener(ACTION_boosterValueChanged);
		bridge.GetValueChanged(NUMBER_AffectObjects).AddListener(ACTION_boosterValueChanged);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void BoosterValueChanged()
	{
		// Speeds are taken as floats without rounding.
		maxVelocity = bridge.GetFloatValue(boosterValueNR);
		acceleration = bridge.GetFloatValue(boosterAccelerationNR);
		affectZeepkists = bridge.GetFloatValue(NUMBER_AffectZeepkists) == 1f;
		affectObjects = bridge.GetFloatValue(NUMBER_AffectObjects) == 1f;
		SavePropertiesToMain(true);
		UpdateBooster(false);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
    {
		maxVelocity = properties2.properties[boosterValueNR];
		acceleration = properties2.properties[boosterAccelerationNR];
		affectZeepkists = properties2.properties[NUMBER_AffectZeepkists] == 1f;
		affectObjects = properties2.properties[NUMBER_AffectObjects] == 1f;
		UpdateBooster(true);
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SavePropertiesToMain(bool breakValidation)
	{
		properties2.properties[boosterValueNR] = maxVelocity;
		properties2.properties[boosterAccelerationNR] = acceleration;
		properties2.properties[NUMBER_AffectZeepkists] = affectZeepkists ? 1f : 0f;
		properties2.properties[NUMBER_AffectObjects] = affectObjects ? 1f : 0f;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void CreateBlock(BlockProperties prop)
    {
		// A new block starts with the slowster's own values.
		while (prop.properties.Count <= Mathf.Max(boosterValueNR, boosterAccelerationNR, NUMBER_AffectZeepkists, NUMBER_AffectObjects))
		{
			prop.properties.Add(0f);
		}
		// The component's own values go into the padded list first, then come back through the
		// load path to reach the Slowster.
		SavePropertiesToMain(false);
		LoadProperties();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateBooster(bool loadedValue)
	{
		// Applied at once, with no frame delay.
		slowScript.top_speed = maxVelocity;
		slowScript.acceleration = acceleration;
		slowScript.affectZeepkists = affectZeepkists;
		slowScript.affectObjects = affectObjects;
		bridge.ShowFloatValue(boosterValueNR, maxVelocity);
		bridge.ShowFloatValue(boosterAccelerationNR, acceleration);
		bridge.ShowFloatValue(NUMBER_AffectZeepkists, affectZeepkists ? 1f : 0f);
		bridge.ShowFloatValue(NUMBER_AffectObjects, affectObjects ? 1f : 0f);
	}
}
