using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Slowdown zone settings. They control which bodies are slowed and by how much.
/// </summary>
public  class BlockEdit_Slowster :BlockEdit
{

	[Header("Physics Affection")]
	public int NUMBER_AffectZeepkists;
	/// <summary>
	/// affectZeepkists and affectObjects are independent flags, each with its own NUMBER_ index.
	/// </summary>
	public bool affectZeepkists;
	public int NUMBER_AffectObjects;
	public bool affectObjects;

    /// <summary>
    /// The runtime Slowster component that receives these values.
    /// </summary>
    public Slowster slowScript;
    /// <summary>
    /// boosterValueNR and boosterAccelerationNR are indices for maxVelocity and acceleration
    /// respectively.
    /// </summary>
    public int boosterValueNR;
    public LEV_InspectorBridge bridge;
    public int boosterAccelerationNR;

    public float maxVelocity;
    public float acceleration;

    public UnityAction ACTION_boosterValueChanged = null;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
    {

	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void BoosterValueChanged()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
    {
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SavePropertiesToMain(bool breakValidation)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void CreateBlock(BlockProperties prop)
    {
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateBooster(bool loadedValue)
	{
	}
}
