using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Sunflower block whose head follows the light. It responds to both light value and skybox
/// changes.
/// </summary>
public class BlockEdit_RotateSunfllower : BlockEdit
{
    /// <summary>
    /// Holds its own BlockProperties reference in addition to whatever the BlockEdit base provides.
    /// </summary>
    public BlockProperties properties;

    public LEV_InspectorBridge bridge;
    /// <summary>
    /// The head transform, rotated apart from the stem.
    /// </summary>
    public Transform sunflowerHead;
    /// <summary>
    /// The index of this block's light value. The default is 0.
    /// </summary>
    public int valueNR = 0;

	/// <summary>
	/// Defaults to false.
	/// </summary>
	public bool alwaysOn = false;

	/// <summary>
	/// Two separate callbacks: one fires for light value changes, the other for skybox changes.
	/// </summary>
	public UnityAction 
		ACTION_lightValueChanged = null,
		Action_SkyboxChanged = null;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Restart()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SkyboxChanged()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LightValueChanged()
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
    public void UpdateLight(bool loadedValue)
	{
	}
}
