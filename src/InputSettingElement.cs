using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

using Rewired;
using TMPro;

/*
 * Input class that allows rebinding inputs
 */
public class InputSettingElement : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public TMP_Text Label;
    [SerializeField] public TMP_Text BindedInputsText;

    public Rewired.InputAction Action;
    public Rewired.ControllerMap Map;
    public Rewired.AxisRange Range;

    // Setup and actually bind
    public void Setup(ControllerMap map, InputAction action, AxisRange range, string label, string bindedinputs)
    {
        // Setup for the UI
        Label.text = label;
        // The bound-inputs text is supplied by the caller; this element does not work it out from
        // the map.
        BindedInputsText.text = bindedinputs;

        // Actually setup the action mapping
        Action = action;
        // Map, action and range are only stored here; no binding is changed.
        Map = map;
        Range = range;
    }

    // Update the bind from an external source and update the text
    public void UpdateBinding(string bindedinputs)
    {
        // Setup for the UI
        BindedInputsText.text = bindedinputs;
    }

    // UPdate it too without an external source
    public void UpdateBinding()
    {

    }

    // Get the name
    public string GetLabel()
    {
        return Label.text;
    }

    /// <summary>
    /// The joystick whose bindings the element shows; null for keyboard and mouse.
    /// </summary>
    public Joystick Joystick;
    public bool CanInput = true;
}
