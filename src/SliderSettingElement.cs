/*
 * Wraps a Unity Slider with a label, a formatted value text and step buttons. Setup sets the
 * range, text and value, then adds a PointerUp entry to two EventTriggers so that releasing the
 * slider calls OnSliderEnd, which reports the final value through OnSliderEnded. OnDecrease and
 * OnIncrease move by StepValue and report through OnValueChanged; with RoundValue set, every
 * reported value is rounded to a whole number.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System;

using TMPro;

/*
 * Setting class that can be slided
 */
public class SliderSettingElement : MonoBehaviour
{
    [Header("References")] 
    [SerializeField] public TMP_Text Label;
    [SerializeField] public Slider Slider;
    [SerializeField] public TMP_Text ValueText;

    public UnityAction<float> OnValueChanged;
    public UnityAction<float> OnSliderEnded;
    public float StepValue; // Whole value
    public bool RoundValue;

    // Setup
    public void Setup(string label, float current, float min, float max, float step, bool roundValue = true)
    {
        Label.text = label;
        Slider.minValue = min;
        Slider.maxValue = max;
        StepValue = step;
        
        // Edit text
        RoundValue = roundValue;
        // RoundValue is assigned above because GetRoundedValue reads it.
        ValueText.text = GetRoundedValue(current);

        Set(current);

        Slider.value = current;

        // Set pointer event
        EventTrigger trigger = Slider.targetGraphic.GetComponent<EventTrigger>();
        // Both EventTriggers must already exist, on the handle graphic and under the slider;
        // GetComponentInChildren also searches the slider's own object.
        EventTrigger triggeraswell = Slider.GetComponentInChildren<EventTrigger>();

        EventTrigger.Entry entry = new EventTrigger.Entry();
        EventTrigger.Entry entry2 = new EventTrigger.Entry();
        entry.eventID = entry2.eventID = EventTriggerType.PointerUp;
        entry.callback.AddListener((eventData) => { OnSliderEnd(); });
        entry2.callback.AddListener((eventData) => { OnSliderEnd(); });

        trigger.triggers.Add(entry);
        triggeraswell.triggers.Add(entry2);
    }

    // Override it
    public void OverrideValueText(string valueText)
    {
        ValueText.text = valueText;
    }

    // This correctly rounds floats and doubles
    public string GetRoundedValue(float value)
    {
        if (RoundValue)
            return (Mathf.Round(value)).ToString();

        // Rounds to three decimals, formats with the culture's default fixed-point digits and
        // turns a '.' separator into a comma, so 0.5 shows as 0,50 where two digits are the
        // default.
        return String.Format("{0:F}", Mathf.Round(value * 1000f) / 1000f).Replace(".", ",");
    }

    // Set
    public void Set(float value)
    {
        Slider.value = value;
    }

    // When we update a value
    public void OnValueChange(float value)
    {
        if (RoundValue) // Manually snap
            ValueText.text = GetRoundedValue(value);
        else // Normal
            ValueText.text = String.Format("{0:F}", Mathf.Round(value * 1000f) / 1000f).Replace(".", ",");
    }

    // When the slider stops moving
    public void OnSliderEnd()
    {
        if (OnSliderEnded != null)
            OnSliderEnded.Invoke(RoundValue ? Mathf.Round(Slider.value) : Slider.value);
    }

    // When we decrement a value
    public void OnDecrease()
    {
        // Out-of-range steps are skipped: with a range of 0 to 10, step 3 and value 9, the value
        // stays 9 and no event fires.
        if(Slider.value - StepValue >= Slider.minValue)
        {
            Slider.value -= StepValue;

            // Invoke
            OnValueChanged.Invoke(RoundValue ? Mathf.Round(Slider.value) : Slider.value);
        }
    }

    // When we increment a value
    public void OnIncrease()
    {
        if (Slider.value + StepValue <= Slider.maxValue)
        {
            Slider.value += StepValue;

            // Invoke
            OnValueChanged.Invoke(RoundValue ? Mathf.Round(Slider.value) : Slider.value);
        }
    }
}
