/*
 * A stepper that moves a decimal value by a fixed step between a minimum and a maximum, with
 * optional wrap-around, shows the value and writes it into the hooked field. Init, LoadValue, Next
 * and Previous all end in FinalizeAndChange. While allow is true, that method redraws, raises
 * BeforeChange, commits the value converted to the field's type and then raises AfterChange.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class Editor_Value : Editor_SkyboxEditorBase
{
    [Header("Components")]
    public TextMeshProUGUI label;
    public TextMeshProUGUI value;

    [Header("Internals")]
    public bool loop = true;
    /// <summary>
    /// Init sets this when the field is an int; the text then drops the fraction.
    /// </summary>
    public bool castToInt = false;
    public double set_step;
    public double set_minValue = 0;
    public double set_maxValue = 0;
    public decimal step = 1;
    public decimal minValue = 0;
    public decimal maxValue = 0;
    public decimal internalValue = 0;
    public bool allow = true;

    [Header("Buttons")]
    public Editor_Button r1;
    public Editor_Button r2;
    public Editor_Button r3;

    /// <summary>
    /// Hooks the stepper to a number field; an int field is shown without decimals.
    /// </summary>
    public void Init(System.Reflection.FieldInfo field, object target, string labelText, double _step, double _minValue, double _maxValue, bool _loop)
    {
        fieldToChange = field;
        objectToChange = target;
        label.text = labelText;
        LoadValue(System.Convert.ToDecimal(field.GetValue(target)), _step, _minValue, _maxValue, _loop, field.FieldType == typeof(int));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public decimal GetValue()
    {
        return internalValue;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        Redraw();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Allow()
    {
        allow = true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LoadValue(decimal newValue, double _step, double _minValue, double _maxValue, bool _loop, bool _castToInt)
    {
        internalValue = newValue;
        
        // Decimal casts of these doubles throw for values outside decimal's range. Unlike in Next
        // and Previous, the loaded value is not clamped before it is shown and committed.
        minValue = (decimal)_minValue;
        maxValue = (decimal)_maxValue;
        set_minValue = _minValue;
        set_maxValue = _maxValue;

        loop = _loop;
        castToInt = _castToInt;

        step = (decimal) _step;
        set_step = _step;

        FinalizeAndChange("Load value");
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Next()
    {
        internalValue += step;
        // With min 0, max 10 and step 3, the value 9 goes to 12. When looping it wraps to 0; when
        // not looping, ApplyMinMax clamps it to 10.
        if (loop && internalValue > maxValue)
        {
            internalValue = minValue;
        }

        ApplyMinMax();

        FinalizeAndChange("Next");
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Previous()
    {
        internalValue -= step;
        // When looping from 0 with step 3, the value becomes -3, which wraps to the maximum, 10.
        if (loop && internalValue < minValue)
        {
            internalValue = maxValue;
        }

        // Without loop, the value stops at the minimum.
        if (!loop && internalValue <= minValue)
        {
            internalValue = minValue;
        }

        ApplyMinMax();

        FinalizeAndChange("Previous");
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ApplyMinMax()
    {
        if (internalValue < minValue)
        {
            internalValue = minValue;
        }

        if (internalValue > maxValue)
        {
            internalValue = maxValue;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Redraw()
    {
        // The int cast truncates toward zero, so 2.7 shows as 2 and -2.7 as -2.
        decimal number = castToInt ? (int)internalValue : internalValue;
        value.text = number.ToString();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void FinalizeAndChange(string source)
    {
        // When allow is false, the changed internalValue is kept, but nothing is shown, raised or
        // written.
        if (allow)
        {
            Redraw();
            BeforeChange.Invoke();

            if (fieldToChange != null && objectToChange != null)
            {
                // The decimal is converted to the field's type before SetValue, because SetValue
                // needs an exact type match. An int field gets the truncated value.
                if (fieldToChange.FieldType == typeof(int))
                {
                    CommitChange((int)internalValue);
                }
                else if (fieldToChange.FieldType == typeof(decimal))
                {
                    CommitChange(internalValue);
                }
                else if (fieldToChange.FieldType == typeof(float))
                {
                    CommitChange((float)internalValue);
                }
                else
                {
                    // Any other field type receives the decimal unchanged.
                    CommitChange(internalValue);
                }
            }

            AfterChange.Invoke();
        }
    }
}
