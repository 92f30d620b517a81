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
        Action_Toggles = new List<UnityAction> { ToggleChanged0, ToggleChanged1, ToggleChanged2, ToggleChanged3, ToggleChanged4, ToggleChanged5,
            ToggleChanged6, ToggleChanged7, ToggleChanged8, ToggleChanged9, ToggleChanged10 };
        for (int i = 0; i < blockPieces.Count; i++)
        {
            properties2.bridge.GetValueChanged(blockPieceBridgeNR[i]).AddListener(Action_Toggles[i]);
        }
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
	{
        for (int i = 0; i < blockPieces.Count; i++)
        {
            blockPieces[i].SetActive(properties2.properties[blockPieceBridgeNR[i]] == 1f);
        }
        UpdateBridgeProperties();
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
        for (int i = 0; i < blockPieces.Count; i++)
        {
            properties2.properties[blockPieceBridgeNR[i]] = blockPieces[i].activeSelf ? 1f : 0f;
        }
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateBridgeProperties()
	{
        // The piece toggles show which pieces are on.
        for (int i = 0; i < blockPieces.Count; i++)
        {
            properties2.bridge.ShowFloatValue(blockPieceBridgeNR[i], blockPieces[i].activeSelf ? 1f : 0f);
        }
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void CreateBlock(BlockProperties prop)
    {
        // A new block keeps the pieces that its prefab has on.
        while (prop.properties.Count <= Mathf.Max(blockPieceBridgeNR.ToArray()))
        {
            prop.properties.Add(0f);
        }
        SavePropertiesToMain(false);
        created = true;
        LoadProperties();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChangedBase(int nr)
	{
        // A piece's toggle turned it on or off, as far as the mode lets it: KeepOneActive keeps the
        // last piece on, OnlyAllowOne turns the others off.
        bool isOn = properties2.bridge.GetFloatValue(blockPieceBridgeNR[nr]) == 1f;
        if (!isOn && blockMode == ToggleMode.KeepOneActive && blockPieces.FindAll(piece => piece.activeSelf).Count == 1 && blockPieces[nr].activeSelf)
        {
            isOn = true;
        }
        if (isOn && blockMode == ToggleMode.OnlyAllowOne)
        {
            foreach (GameObject piece in blockPieces)
            {
                piece.SetActive(false);
            }
        }
        blockPieces[nr].SetActive(isOn);
        SavePropertiesToMain(true);
        UpdateBridgeProperties();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged0()
	{
        ToggleChangedBase(0);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged1()
	{
        ToggleChangedBase(1);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged2()
	{
        ToggleChangedBase(2);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged3()
	{
        ToggleChangedBase(3);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged4()
	{
        ToggleChangedBase(4);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged5()
	{
        ToggleChangedBase(5);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged6()
	{
        ToggleChangedBase(6);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged7()
	{
        ToggleChangedBase(7);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged8()
	{
        ToggleChangedBase(8);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged9()
	{
        ToggleChangedBase(9);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ToggleChanged10()
	{
        ToggleChangedBase(10);
	}
}
