/*
 * A text input slot. An ended edit copies the field's text into textValue and reports the slot
 * number to the block edit. RedrawSlot pushes textValue back into the field. LockInput and
 * BreakLock switch a static input-move flag and swap the slot image's material.
 */
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;

public class SLOT_v18_InputField : SLOT_v18
{
    [Header("Components")]
    public TMP_InputField input;

    [Header("Example Value For BlockEdit Template")]
    [HideInInspector] public string textValue;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InputFieldChanged()
    {
	    textValue = input.text;
	    ourBlockEdit.GetUpdateFromSlot(slotNumber);
    }

    /// <summary>
    /// Removing before adding keeps a single EndEdit listener when SetupSlot runs more than once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void RunCustomSetupCode()
    {
	    // An ended edit reports the typed text.
	    input.onEndEdit.RemoveListener(EndEdit);
	    input.onEndEdit.AddListener(EndEdit);
    }

    public void EndEdit(string text)
    {
	    InputFieldChanged();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void HotkeyWasPressed()
    {
	    input.Select();
	    // Puts the caret after the last character, so typing continues the text.
	    input.caretPosition = input.text.Length;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void RedrawSlot()
    {
	    // setText is cleared on the parent handler before the field's text is replaced.
	    input.GetComponentInParent<LEV_InspectorInputField>().setText = false;
        input.text = textValue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateBlockEdit()
    {
        ourBlockEdit.GetUpdateFromSlot(slotNumber);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LockInput()
    {
	    GetComponent<UnityEngine.UI.Image>().material = null;
	    // The flag is static, so one locked slot affects text input handling everywhere.
	    LEV_TextInputHandler.inputFieldMoveWasLocked = true;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BreakLock()
    {
	    GetComponent<UnityEngine.UI.Image>().material = central.editorStatus;
	    LEV_TextInputHandler.inputFieldMoveWasLocked = false;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UnlockInput()
    {
	    input.Select();
    }
}
