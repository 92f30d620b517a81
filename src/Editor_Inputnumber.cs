/*
 * Edits a decimal number in one text field, clamped to a minimum and a maximum, and writes it into
 * the hooked field in that field's own type. Init and LoadValue only store the value and limits
 * and redraw. Ending an edit, wired in Start, runs InternalChange. That method parses, clamps,
 * redraws, raises BeforeChange, commits and then raises AfterChange.
 */
using System;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public partial class Editor_Inputnumber : Editor_SkyboxEditorBase
{
    [Header("Components")]
    public TextMeshProUGUI label;
    public TMP_InputField inputfield;

    [Header("Internals")]
    public double set_minValue;
    public double set_maxValue;
    public decimal minValue = 0;
    public decimal maxValue = 0;
    public decimal internalValue = 0;

    /// <summary>
    /// Hooks the field editor to a number field and shows its value.
    /// </summary>
    public void Init(System.Reflection.FieldInfo field, object target, string labelText, double _minValue, double _maxValue)
    {
        fieldToChange = field;
        objectToChange = target;
        label.text = labelText;
        LoadValue(Convert.ToDecimal(field.GetValue(target)), _minValue, _maxValue);
    }

    public void Redraw()
    {
        // InvariantCulture always writes a dot as the decimal separator, which matches the parsing
        // below.
        inputfield.text = internalValue.ToString(CultureInfo.InvariantCulture);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public decimal GetValue()
    {
        return internalValue;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        inputfield.onEndEdit.AddListener((string v) => { InternalChange(); });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LoadValue(decimal newValue, double _minValue, double _maxValue)
    {
        internalValue = newValue;

        // Casting a double to decimal throws for values outside decimal's range, so the limits
        // must fit it. The value is not clamped on load.
        minValue = (decimal)_minValue;
        maxValue = (decimal)_maxValue;
        set_minValue = _minValue;
        set_maxValue = _maxValue;

        Redraw();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void InternalChange()
    {
        decimal newValue = internalValue;

        // take from text field
        string unparsed = inputfield.text;
        // A comma is read as a decimal point, so "3,5" becomes 3.5. Only digits and one point are
        // allowed, so a sign or a thousands separator makes parsing fail.
        unparsed = unparsed.Replace(",", ".");
        if (Decimal.TryParse(unparsed, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decimal parsed))
        {
            // Clamps into [min, max]: with limits 0 and 2, the input 3.5 stores 2.
            newValue = Math.Max(minValue, Math.Min(parsed, maxValue));
            internalValue = newValue;
            Redraw();
            BeforeChange.Invoke();
            Changed();
            AfterChange.Invoke();
        }
        else
        {
            // On bad text the field is restored to the last good value, and nothing is committed.
            Redraw();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ChangeWithoutTriggeringEvent()
    {
        decimal newValue = internalValue;

        // take from text field
        string unparsed = inputfield.text;
        unparsed = unparsed.Replace(",", ".");
        if (Decimal.TryParse(unparsed, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decimal parsed))
        {
            // Unlike InternalChange, this keeps the parsed value unclamped, and no redraw, event
            // or commit follows.
            newValue = parsed;
            internalValue = newValue;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Changed()
    {
        if (fieldToChange != null && objectToChange != null)
        {
            // Committed in the field's own type, as SetValue needs it.
            CommitChange(Convert.ChangeType(internalValue, fieldToChange.FieldType));
        }
    }
}
