/*
 * Represents one input action as an asset: the Rewired action id and the settings that decide how
 * its events are read. It also carries per-frame flags and an axis value, which the owning
 * InputPlayerScriptableObject's event handlers write and SetAllFalse clears in each LateUpdate.
 * The flags are NonSerialized, so no runtime state is stored in the asset, and OnEnable zeroes
 * most of them when the asset loads. The name lookups walk elementMaps for a binding that matches
 * a controller kind or a specific controller and turn it into display text through
 * InputTranslation, falling back to "-".
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Rewired;
using UnityEngine;

[CreateAssetMenu(fileName = "InputAction", menuName = "ScriptableObjects/Input/InputAction", order = 1)]
public class InputActionScriptableObject : ScriptableObject
{
    [Header("Settings")]
    public int ID;
    public int CategoryID;
    public int LayoutID;
    public string Name;
    /// <summary>
    /// With UseAsButton set, OnInputAction also fills the positive flags, and with UseNegativeInput
    /// the negative ones too; otherwise it sets just buttonDown and buttonUp.
    /// </summary>
    public bool UseAsButton;
    public bool UseNegativeInput;
    /// <summary>
    /// The player this action belongs to. RegularKey reads its Rewired player's keyboard maps, and
    /// the group's GetLocalizedName compares it with the current player.
    /// </summary>
    public InputPlayerScriptableObject Player;
    [System.NonSerialized]
    public bool buttonDown;
    [System.NonSerialized]
    public bool buttonUp;
    [System.NonSerialized]
    public bool buttonHeld;
    [System.NonSerialized]
    public bool negativeButtonDown;
    [System.NonSerialized]
    public bool negativeButtonUp;
    [System.NonSerialized]
    public bool negativeButtonHeld;
    [System.NonSerialized]
    public bool positiveButtonDown;
    [System.NonSerialized]
    public bool positiveButtonUp;
    [System.NonSerialized]
    public bool positiveButtonHeld;
    [System.NonSerialized]
    public float axis;
    /// <summary>
    /// The bindings searched by the name lookups; the first match in list order wins.
    /// </summary>
    public List<ActionElementMap> elementMaps;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnEnable()
    {
        this.buttonDown = false;
        this.buttonUp = false;
        this.buttonHeld = false;
        this.negativeButtonDown = false;
        this.negativeButtonUp = false;
        this.negativeButtonHeld = false;
        this.axis = 0f;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetAllFalse()
    {
        this.buttonDown = false;
        this.buttonUp = false;
        this.buttonHeld = false;
        this.negativeButtonDown = false;
        this.negativeButtonUp = false;
        this.negativeButtonHeld = false;
        this.positiveButtonDown = false;
        this.positiveButtonUp = false;
        this.positiveButtonHeld = false;
        this.axis = 0f;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetLocalizedKeyboardName()
    {
        // Returns the translation of the first keyboard binding that yields a non-null name. A
        // binding whose lookup throws one of the three caught exceptions is passed over and the
        // next one is tried.
        if (elementMaps.Count > 0)
        {
            foreach (ActionElementMap elementMap in elementMaps)
            {
                if (elementMap.controllerMap is KeyboardMap)
                {
                    try
                    {
                        string translation = InputTranslation.GetElementIdentifierName(elementMap).GetTranslation();
                        if (translation != null)
                        {
                            return translation;
                        }
                    }
                    catch (MissingComponentException)
                    {
                    }
                    catch (MissingReferenceException)
                    {
                    }
                    catch (MissingLocalizationException)
                    {
                    }
                }
            }
            // Reached when bindings exist but none is a keyboard binding or every lookup failed,
            // giving the same "-" as having no bindings.
            return "-";
        }

        return "-";
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetLocalizedControllerName()
    {
        // HasAnyBindings also requires a last active controller on the current player. With no
        // active controller the result is "-" even when joystick bindings exist.
        if (HasAnyBindings())
        {
            foreach (ActionElementMap elementMap in elementMaps)
            {
                if (elementMap.controllerMap is JoystickMap)
                {
                    try
                    {
                        string translation = InputTranslation.GetElementIdentifierName(elementMap).GetTranslation();
                        if (translation != null)
                        {
                            return translation;
                        }
                    }
                    catch (MissingComponentException)
                    {
                    }
                    catch (MissingReferenceException)
                    {
                    }
                    catch (MissingLocalizationException)
                    {
                    }
                }
            }
            return "-";
        }

        return "-";
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetLocalizedName()
    {
        if (HasAnyBindings())
        {
            // The binding must match both the type and the id of the current player's most
            // recently used controller. A keyboard user therefore gets the keyboard binding, and a
            // gamepad user gets the binding of that specific pad.
            Controller controller = InputPlayerScriptableObject.currentPlayer.player.controllers.GetLastActiveController();
            foreach (ActionElementMap elementMap in elementMaps)
            {
                if (elementMap.controllerMap.controllerType == controller.type && elementMap.controllerMap.controllerId == controller.id)
                {
                    try
                    {
                        string translation = InputTranslation.GetElementIdentifierName(elementMap).GetTranslation();
                        if (translation != null)
                        {
                            return translation;
                        }
                    }
                    catch (MissingComponentException)
                    {
                    }
                    catch (MissingReferenceException)
                    {
                    }
                    catch (MissingLocalizationException)
                    {
                    }
                }
            }
            return "-";
        }

        return "-";
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool HasAnyBindings()
    {
        // Checking the last active controller here keeps GetLocalizedName() from reading type and
        // id off a null controller.
        return InputPlayerScriptableObject.currentPlayer.player.controllers.GetLastActiveController() != null && elementMaps.Count > 0;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetLocalizedName(Controller controller)
    {
        // Runs the same search as GetLocalizedName(), but against the given controller, which must
        // be non-null whenever any binding exists.
        if (elementMaps.Count > 0)
        {
            foreach (ActionElementMap elementMap in elementMaps)
            {
                if (elementMap.controllerMap.controllerType == controller.type && elementMap.controllerMap.controllerId == controller.id)
                {
                    try
                    {
                        string translation = InputTranslation.GetElementIdentifierName(elementMap).GetTranslation();
                        if (translation != null)
                        {
                            return translation;
                        }
                    }
                    catch (MissingComponentException)
                    {
                    }
                    catch (MissingReferenceException)
                    {
                    }
                    catch (MissingLocalizationException)
                    {
                    }
                }
            }
            return "-";
        }

        return "-";
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ActionElementMap ReturnFirstElementMap(Controller controller)
    {
        if (elementMaps.Count > 0)
        {
            foreach (ActionElementMap elementMap in elementMaps)
            {
                // Returns the binding itself rather than its name, or null when the list is empty
                // or no binding matches the controller.
                if (elementMap.controllerMap.controllerType == controller.type && elementMap.controllerMap.controllerId == controller.id)
                {
                    return elementMap;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// The Rewired action id, as Rewired's own calls take it.
    /// </summary>
    public int Value
    {
        get { return this.ID; }
    }

    /// <summary>
    /// The first keyboard key bound to this action for its player now, or None.
    /// </summary>
    public KeyCode RegularKey
    {
        get
        {
            List<ActionElementMap> found = new List<ActionElementMap>();
            // Looks at the maps for keyboard id 0. The first map holding an element for this
            // action supplies found[0], so map order decides between bindings in different
            // categories.
            foreach (ControllerMap map in this.Player.player.controllers.maps.GetMaps(ControllerType.Keyboard, 0))
            {
                if (map.GetElementMapsWithAction(this.ID, found) > 0)
                {
                    return found[0].keyCode;
                }
            }
            return KeyCode.None;
        }
    }

    public bool GetPressed()
    {
        return this.buttonDown;
    }

    public bool GetReleased()
    {
        return this.buttonUp;
    }

    public bool IsTriggerDownThisFrame()
    {
        return this.buttonDown;
    }

    public float GetValueInput()
    {
        return this.axis;
    }

    /// <summary>
    /// How the button changed this frame: 1 when it went down, -1 when it came up, else 0.
    /// </summary>
    public float GetValueInputChange()
    {
        // buttonDown is tested first, so a press and a release in the same frame read as 1.
        if (this.buttonDown)
        {
            return 1f;
        }
        return this.buttonUp ? -1f : 0f;
    }
}
