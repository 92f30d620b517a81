/*
 * Keeps a note block's instrument and note number in the block's property list and in the
 * inspector, and plays the matching sound. A change in the inspector runs BoosterValueChanged,
 * which reads both slots, saves them and calls UpdateBooster(false), and that plays the note.
 * Loading and creating call UpdateBooster(true), which only shows the values. TriggerNote picks an
 * FMOD event by instrument and appends the note number to its path.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

public class BlockEdit_NoteBlock : BlockEdit
{
	[Header("Numbers")]
    public int NUMBER_instrument;
    public int NUMBER_note;

	[Header("Actual Values")]
    public int instrument;
    /// <summary>
    /// Appended to the event path: note 5 on the piano plays "event:/Blocks/NoteBlock/Piano_5".
    /// </summary>
    public int note;

    [Header("Components")]
    public LEV_InspectorBridge bridge;

	/// <summary>
	/// The order matches TriggerNote's cases 0 to 3 and its default. UpdateBooster indexes this
	/// list with instrument, so instrument must lie between 0 and Count - 1.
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

	public UnityAction
		ACTION_boosterValueChanged = null;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
	{
		ACTION_boosterValueChanged = BoosterValueChanged;
		// Both slots share one handler, which rereads both values.
		bridge.GetValueChanged(NUMBER_instrument).AddListener(ACTION_boosterValueChanged);
		bridge.GetValueChanged(NUMBER_note).AddListener(ACTION_boosterValueChanged);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void BoosterValueChanged()
    {
		// Slot values are rounded to whole numbers, so 2.4 gives instrument 2.
		instrument = Mathf.RoundToInt(bridge.GetFloatValue(NUMBER_instrument));
		note = Mathf.RoundToInt(bridge.GetFloatValue(NUMBER_note));
		SavePropertiesToMain(true);
		UpdateBooster(false);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
	{
		instrument = Mathf.RoundToInt(properties2.properties[NUMBER_instrument]);
		note = Mathf.RoundToInt(properties2.properties[NUMBER_note]);
		UpdateBooster(true);
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SavePropertiesToMain(bool breakValidation)
	{
		properties2.properties[NUMBER_instrument] = instrument;
		properties2.properties[NUMBER_note] = note;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void CreateBlock(BlockProperties prop)
    {
		// Pads the list with zeros up to the higher of the two slot indexes.
		while (prop.properties.Count <= Mathf.Max(NUMBER_instrument, NUMBER_note))
		{
			prop.properties.Add(0f);
		}
		// The component's own values go into the new list first, then come back through the load
		// path, which shows them without playing a sound.
		SavePropertiesToMain(false);
		LoadProperties();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateBooster(bool loadedValue)
	{
		// The instrument slot shows the instrument's name; a changed value plays the note.
		bridge.ShowFloatValue(NUMBER_note, note);
		// The instrument slot gets its number and its label from instrumentNames, so instrument 2
		// shows "Trumpet".
		bridge.SetFloatValue(NUMBER_instrument, instrument);
		bridge.SetStringOverrideValue(NUMBER_instrument, instrumentNames[instrument]);
		bridge.InvokeExternalBridgeUpdate(NUMBER_instrument, true);
		// Loaded values make no sound, so only an inspector change plays the note.
		if (!loadedValue)
		{
			TriggerNote();
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TriggerNote()
    {
		switch (instrument)
		{
			case 0:
				TriggerPiano();
				break;
			case 1:
				TriggerFlute();
				break;
			case 2:
				TriggerTrumpet();
				break;
			case 3:
				TriggerKazoo();
				break;
			// Any instrument other than 0 to 3 plays the Blarghl event.
			default:
				TriggerBlarghl();
				break;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TriggerBlarghl()
    {
		FMODUnity.RuntimeManager.PlayOneShot("event:/Blocks/NoteBlock/Blarghl_" + note, 0f);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TriggerTrumpet()
    {
		FMODUnity.RuntimeManager.PlayOneShot("event:/Blocks/NoteBlock/Trumpet_" + note, 0f);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TriggerFlute()
    {
		FMODUnity.RuntimeManager.PlayOneShot("event:/Blocks/NoteBlock/Flute_" + note, 0f);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TriggerPiano()
    {
		FMODUnity.RuntimeManager.PlayOneShot("event:/Blocks/NoteBlock/Piano_" + note, 0f);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TriggerKazoo()
    {
		FMODUnity.RuntimeManager.PlayOneShot("event:/Blocks/NoteBlock/Kazoo_" + note, 0f);
	}
}
