/*
 * Holds two rebinding slots for one action on one controller map. Setup stores the action data and
 * builds a Rewired InputMapper context for each slot, both pointing at the same action, range and
 * map. SetSlot swaps a slot's context and label, and RefreshBinding reads the map's current
 * bindings for the action back into the contexts and labels. Setup has to run before the other
 * methods, which rely on Contexts and ControllerMap.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using Rewired;
using TMPro;

/*
 * Two-input binding element which mostly applies to the games input system.
 */
public class DoubleInputSettingElement : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public TMP_Text Label;
    [SerializeField] public TMP_Text InputSlot1Text;
    [SerializeField] public TMP_Text InputSlot2Text;

    public Rewired.InputMapper.Context[] Contexts;
    public ControllerMap ControllerMap;

    public int ActionID;
    public int CategoryID;
    public InputActionType ActionType;
    public ControllerElementType ElementType;
    public AxisType AxisType;
    public AxisRange AxisRange;

    // Setup this input element
    public void Setup(string label, ControllerMap controllerMap, int categoryid, int actionid, InputActionType actionType, ControllerElementType elementType, AxisType axisType, AxisRange axisRange)
    {
        Label.text = label;

        ControllerMap = controllerMap;
        CategoryID = categoryid;
        ActionID = actionid;
        ActionType = actionType;
        ElementType = elementType;
        AxisType = axisType;
        AxisRange = axisRange;

        // Index 0 backs slot 1 and index 1 backs slot 2.
        Contexts = new Rewired.InputMapper.Context[2];
        Contexts[0] = new Rewired.InputMapper.Context();
        Contexts[0].actionId = actionid;
        Contexts[0].actionRange = axisRange;
        Contexts[0].controllerMap = controllerMap;

        Contexts[1] = new Rewired.InputMapper.Context();
        Contexts[1].actionId = actionid;
        Contexts[1].actionRange = axisRange;
        Contexts[1].controllerMap = controllerMap;
    }

    // Set a slot
    public void SetSlot(int slot, string name, Rewired.InputMapper.Context context)
    {
        // Only slots 1 and 2 are handled; any other number changes nothing.
        switch (slot)
        {
            case 1:
                // Edit text
                InputSlot1Text.text = name;

                Contexts[0] = context;
                break;
            case 2:
                // Edit text
                InputSlot2Text.text = name;

                Contexts[1] = context;
                break;
        }
    }

    // Refresh bindings text
    public void RefreshBinding()
    {
        List<ActionElementMap> elementMaps = new List<ActionElementMap>();
        ControllerMap.GetElementMapsWithAction(ActionID, elementMaps);

        // The first two element maps bound to the action fill slots 1 and 2 in list order, so a
        // later mapping through a context replaces that binding instead of adding one; with only
        // one binding, slot 2 gets null.
        Contexts[0].actionElementMapToReplace = elementMaps.Count > 0 ? elementMaps[0] : null;
        Contexts[1].actionElementMapToReplace = elementMaps.Count > 1 ? elementMaps[1] : null;

        // Set the binding text
        if(Contexts[0].actionElementMapToReplace != null)
            InputSlot1Text.text = Contexts[0].actionElementMapToReplace.elementIdentifierName;
        // A null slot leaves its previous text in place.
        if (Contexts[1].actionElementMapToReplace != null)
            InputSlot2Text.text = Contexts[1].actionElementMapToReplace.elementIdentifierName;
    }

    public Joystick Joystick;
}
