using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// Inspector settings for a note block. Each actual value has a NUMBER_ counterpart.
/// </summary>
public class BlockEdit_NoteBlock : BlockEdit
{
	[Header("Numbers")]
    public int NUMBER_instrument;
    public int NUMBER_note;

	[Header("Actual Values")]
    public int instrument;
    public int note;

    [Header("Components")]
    public LEV_InspectorBridge bridge;

	/// <summary>
	/// Five names by default. Editing this list in the inspector changes the names shown without
	/// changing any of the Trigger methods.
	/// </summary>
	[Header("Instrument Names")]
	public List<string> instrumentNames = new List<string>()
	{
		"Piano",
		"Flute",
		"Trumpet",
		"Kazoo",
		"Blarghl"
	};

	/// <summary>
	/// A single action field, shared under the booster name used by the other block scripts.
	/// </summary>
	public UnityAction
		ACTION_boosterValueChanged = null;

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

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TriggerNote()
    {
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TriggerBlarghl()
    {
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TriggerTrumpet()
    {
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TriggerFlute()
    {
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TriggerPiano()
    {
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TriggerKazoo()
    {
	}
}
