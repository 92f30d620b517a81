/*
 * Steps through a list of named values with minus and plus buttons, showing the selected name.
 * Setup stores the names and selects the start index without notifying. The increase and decrease
 * handlers report the raw next index, then Select brings it into range, updates the text and
 * reports the final index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using TMPro;

/*
 * Setting class that can have a list of values
 */
public class ListValueSettingElement : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public TMP_Text ValueText;
    [SerializeField] public TMP_Text Label;
    [SerializeField] public TMP_Text MinusText;
    [SerializeField] public TMP_Text PlusText;

    public BlinkTextVertex blinker;
    public UnityAction<int> OnValueChanged;
    public UnityAction<int, int> OnValueChangedExtra;
    public bool CanWrapAround;

    public int CurrentValue;
    public List<string> ItemNames;

    public int ItemCount { get => ItemNames.Count; }

    // Setup
    public void Setup(string label, int current, List<string> names, bool rainbowMode = false)
    {
        Label.text = label;

        ItemNames = names;

        if (rainbowMode)
        {
            ValueText.gameObject.AddComponent<Rainbowizer>();
        }

        Select(current);
    }

    // Setup buttons
    public void SetButtonStyle(string minus, string plus)
    {
        MinusText.text = minus;
        PlusText.text = plus;
    }

    // Trigger select event
    public void Select(int index, bool notify = false)
    {
        // Clamp value
        CurrentValue = index;

        bool changed = false;

        // With CanWrapAround, only going below zero wraps, to the last item; going past the end is
        // clamped to the last item. Without it both ends clamp, so with 3 items an index of 5
        // becomes 2 and -1 becomes 0.
        if (CurrentValue < 0 && CanWrapAround)
        {
            // An empty list gives -1 here and in the clamp branches, which the text check below
            // then skips.
            CurrentValue = ItemNames.Count - 1;

            changed = true;
        }
        else if (CanWrapAround)
        {
            CurrentValue = Mathf.Clamp(CurrentValue, 0, ItemNames.Count - 1);
        }
        else if(!CanWrapAround) // Dont wrap around
        {
            if (CurrentValue > ItemNames.Count - 1)
                CurrentValue = ItemNames.Count - 1;
            else if (CurrentValue < 0)
                CurrentValue = 0;
        }

        // Edit text
        if (CurrentValue < ItemNames.Count && CurrentValue >= 0)
            ValueText.text = System.Convert.ToString(ItemNames[CurrentValue]);

        // Invoke
        if (notify)
            OnValueChanged.Invoke(CurrentValue);
    }

    // When we increase
    public void OnIncreaseValue()
    {
        // Listeners first get CurrentValue + 1 before any range check; OnValueChangedExtra gets
        // the old and the new index.
        OnValueChanged.Invoke(CurrentValue + 1);

        if (OnValueChangedExtra != null)
            OnValueChangedExtra.Invoke(CurrentValue, CurrentValue + 1);

        Select(CurrentValue + 1, true);
    }

    // When we decrease
    public void OnDecreaseValue()
    {
        OnValueChanged.Invoke(CurrentValue - 1);

        if (OnValueChangedExtra != null)
            OnValueChangedExtra.Invoke(CurrentValue, CurrentValue - 1);

        Select(CurrentValue - 1, true);
    }
}
