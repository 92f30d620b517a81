/*
 * Turns a Rewired binding into display text. Keyboard bindings become modifier names joined with "
 * + ", followed by a localized key name. Mouse bindings read "Mouse" plus the element's name, and
 * other controllers use the element identifier's descriptive name for the bound axis range. The
 * action assets call GetElementIdentifierName for their binding labels; ModifierKeyFlagsToString
 * and GetTranslatedKeycode are standalone helpers.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Rewired;
using UnityEngine;

public static class InputTranslation
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetElementIdentifierName(ActionElementMap actionElementMap)
    {
        // A null binding, a missing element or a controller that cannot be found each give an
        // empty string instead of an exception.
        if (actionElementMap == null)
        {
            return "";
        }
        ControllerType controllerType = actionElementMap.controllerMap.controllerType;
        if (controllerType == ControllerType.Keyboard)
        {
            KeyCode keyboardKeyCode = actionElementMap.keyboardKeyCode;
            ModifierKeyFlags modifierKeyFlags = actionElementMap.modifierKeyFlags;
            return GetElementIdentifierName(keyboardKeyCode, modifierKeyFlags);
        }
        if (controllerType == ControllerType.Mouse)
        {
            string arg = "Mouse";
            string elementIdentifierName = actionElementMap.elementIdentifierName;
            return string.Format("{0} {1}", arg, elementIdentifierName);
        }
        // Joysticks and any other controller types reach this point.
        if (actionElementMap.GetElement() == null)
        {
            return "";
        }
        Controller controller = actionElementMap.controllerMap.GetController();
        if (controller == null)
        {
            return "";
        }
        int elementIdentifierId = actionElementMap.elementIdentifierId;
        AxisRange axisRange = actionElementMap.axisRange;
        return GetElementIdentifierName(controller, elementIdentifierId, axisRange);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetElementIdentifierName(Controller controller, int elementIdentifierId, AxisRange axisRange)
    {
        ControllerElementIdentifier elementIdentifierById = controller.GetElementIdentifierById(elementIdentifierId);
        // A positive or negative half-axis gets its own direction name, and any other range falls
        // back to the general descriptive name.
        if (axisRange == AxisRange.Positive)
        {
            return elementIdentifierById.positiveDescriptiveName;
        }
        if (axisRange == AxisRange.Negative)
        {
            return elementIdentifierById.negativeDescriptiveName;
        }
        return elementIdentifierById.descriptiveName;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetElementIdentifierName(KeyCode keyCode, ModifierKeyFlags modifierKeyFlags)
    {
        string text = "";
        List<string> list = new List<string>();
        // Modifiers are always listed in Control, Shift, Alt order, whichever were pressed first.
        if ((modifierKeyFlags & ModifierKeyFlags.Control) == ModifierKeyFlags.Control)
        {
            list.Add("Control");
        }
        if ((modifierKeyFlags & ModifierKeyFlags.Shift) == ModifierKeyFlags.Shift)
        {
            list.Add("Shift");
        }
        if ((modifierKeyFlags & ModifierKeyFlags.Alt) == ModifierKeyFlags.Alt)
        {
            list.Add("Alt");
        }
        // For Control and Alt the loop builds "Control + Alt", and the next step adds a trailing "
        // + " before the key name.
        for (int i = 0; i < list.Count; i++)
        {
            text += list[i];
            if (i + 1 < list.Count)
            {
                text += " + ";
            }
        }
        if (text != "")
        {
            text += " + ";
        }
        // The key name is looked up under "Key" plus the KeyCode name, for example KeyA for
        // KeyCode.A.
        string key = "Key" + keyCode.ToString();
        LocalizedStringWrapper localizedStringWrapper = new LocalizedStringWrapper("Input", key, "INPUT");
        return text + localizedStringWrapper.GetLocalizedStringSafe();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetTranslatedKeycode(KeyCode code)
    {
        return ZeepInput.RemoveUnityFormatting(code.ToString());
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string ModifierKeyFlagsToString(ModifierKeyFlags flags)
    {
        List<string> list = new List<string>();
        if ((flags & ModifierKeyFlags.Control) == ModifierKeyFlags.Control)
        {
            list.Add("Control");
        }
        if ((flags & ModifierKeyFlags.Shift) == ModifierKeyFlags.Shift)
        {
            list.Add("Shift");
        }
        if ((flags & ModifierKeyFlags.Alt) == ModifierKeyFlags.Alt)
        {
            list.Add("Alt");
        }
        // With no modifier the result is an empty string, and a single modifier is returned alone,
        // for example "Shift".
        if (list.Count == 0)
        {
            return "";
        }
        if (list.Count > 1)
        {
            // Walking backwards inserts "+" without shifting the indices still to be visited.
            // [Control, Shift, Alt] becomes [Control, +, Shift, +, Alt], which joins as "Control +
            // Shift + Alt".
            for (int i = list.Count - 1; i >= 1; i--)
            {
                list.Insert(i, "+");
            }
        }
        return string.Join(" ", list.ToArray());
    }
}
