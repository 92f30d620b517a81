/*
 * Steps through a list of names, keeping the chosen index in internalValue and showing its name,
 * localized if localizeValue is set. Init reads an int from the hooked field. Init, LoadValue,
 * Next and Previous all end in ApplyMinMax and then FinalizeAndChange. That method redraws, raises
 * BeforeChange, writes the index into the hooked field if there is one, and then raises
 * AfterChange.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class Editor_Enum : Editor_SkyboxEditorBase
{
    [Header("Components")]
    public TextMeshProUGUI value;

    [Header("Internals")]
    public bool loop = true;
    public bool localizeValue = true;
    public List<string> enumValues = new List<string>();
    public int internalValue;

    /// <summary>
    /// Hooks the choice to an int field, with one name per value.
    /// </summary>
    public void Init(System.Reflection.FieldInfo field, object target, List<string> names)
    {
        fieldToChange = field;
        objectToChange = target;
        enumValues = names;
        // Loading here also commits the value and raises both events, unlike the Init of the
        // colour and vector editors.
        LoadValue(Convert.ToInt32(field.GetValue(target)));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int GetValue()
    {
        return internalValue;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        Redraw();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LoadValue(int newValue)
    {
        internalValue = newValue;
        ApplyMinMax();
        FinalizeAndChange();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Next()
    {
        internalValue++;
        // With 3 names and index 2, Next gives 3, which wraps to 0.
        if (loop && internalValue >= enumValues.Count)
        {
            internalValue = 0;
        }

        ApplyMinMax();
        FinalizeAndChange();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Previous()
    {
        internalValue--;
        if (loop && internalValue < 0)
        {
            internalValue = enumValues.Count - 1;
        }

        // Without loop, stepping back from 0 stays at 0.
        if (!loop && internalValue < 0)
        {
            internalValue = 0;
        }

        ApplyMinMax();
        FinalizeAndChange();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ApplyMinMax()
    {
        // Out-of-range values wrap to the opposite end instead of being clamped: with 3 names, -1
        // becomes 2 and 5 becomes 0. Because of this, Next past the last name lands on 0 even when
        // loop is off.
        if (internalValue < 0)
        {
            internalValue = enumValues.Count - 1;
        }

        if (internalValue >= enumValues.Count)
        {
            internalValue = 0;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Redraw()
    {
        string valueToLoad = "";
        // internalValue must index enumValues here. The wrapping above keeps it in range for any
        // nonempty list.
        valueToLoad = enumValues[internalValue];

        if (localizeValue)
        {
            // The stored name is used as the localization key.
            valueToLoad = Localization.GetLocalizedText(valueToLoad);
        }

        value.text = valueToLoad;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void FinalizeAndChange()
    {
        Redraw();
        BeforeChange.Invoke();

        if (fieldToChange != null && objectToChange != null)
        {
            CommitChange(internalValue);
        }

        AfterChange.Invoke();
    }
}
