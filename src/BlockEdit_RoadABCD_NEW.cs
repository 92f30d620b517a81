using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// Toggles between several piece objects of one block. The mode decides how many pieces may be
/// active at once.
/// </summary>
public class BlockEdit_RoadABCD_NEW : BlockEdit
{
    /// <summary>
    /// blockPieces, blockPieceBridgeNR and Action_Toggles are separate lists that are meant to be
    /// read together per piece.
    /// </summary>
    public List<GameObject> blockPieces;
    public List<int> blockPieceBridgeNR;
    public List<UnityAction> Action_Toggles;

    public ToggleMode blockMode;
    /// <summary>
    /// KeepOneActive keeps at least one piece on. AllowAllUntoggled permits none. OnlyAllowOne
    /// permits at most one.
    /// </summary>
    public enum ToggleMode
    {
        KeepOneActive,
        AllowAllUntoggled,
        OnlyAllowOne
    }

    /// <summary>
    /// Starts false. It is a public flag, so the inspector can change it.
    /// </summary>
    public bool created = false;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
    {
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
	{
	}

	/// <summary>
	/// BlockProperties.plantSelectRandomABC references this type, alongside plantSelectRandomMax.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetRandomTrue()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SavePropertiesToMain(bool breakValidation)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateBridgeProperties()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void CreateBlock(BlockProperties prop)
    {
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChangedBase(int nr)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged0()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged1()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged2()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged3()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged4()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged5()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged6()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged7()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged8()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged9()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged10()
	{
	}
}
