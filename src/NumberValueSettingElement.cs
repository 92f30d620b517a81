/*
 * Keeps a number that the increase and decrease handlers move by StepValue between MinValue and
 * MaxValue, raising OnValueChanged after each move. Setup neither writes ValueText nor raises the
 * event.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;

/*
 * Setting class that can have a list of values
 * Disguised as an InfoText
 */
public class NumberValueSettingElement : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public TMP_Text ValueText;

    public UnityAction<float> OnValueChanged;
    public bool IsFloat;
    public float MinValue;
    public float MaxValue;
    public float StepValue;

    public float CurrentValue;

    // Setup
    public void Setup(bool isfloat, float current, float min, float max, float step)
    {
        IsFloat = isfloat;
        MinValue = min;
        MaxValue = max;
        StepValue = step;

        CurrentValue = current;
    }

    // Increase value
    public void OnIncreaseValue()
    {
        // A step that would cross the bound is dropped, not clamped: with max 1, step 0.3 and
        // current 0.9, the value stays 0.9.
        if(CurrentValue + StepValue <= MaxValue)
        {
            CurrentValue += StepValue;

            // Invoke
            OnValueChanged.Invoke(CurrentValue);
        }
    }

    // Decrease value
    public void OnDecreaseValue()
    {
        if (CurrentValue - StepValue >= MinValue)
        {
            CurrentValue -= StepValue;

            // Invoke
            OnValueChanged.Invoke(CurrentValue);
        }
    }
}
