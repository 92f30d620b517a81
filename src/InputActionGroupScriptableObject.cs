/*
 * Treats a list of input actions as one control. It answers whether any of them went down, came up
 * or is held this frame, and names the group after its first action bound to the current player's
 * controller. Every answer reads the per-frame flags that
 * InputPlayerScriptableObject.OnInputAction sets and InputRegister.LateUpdate clears. They
 * therefore describe the current frame only until that LateUpdate runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Rewired;
using UnityEngine;

[CreateAssetMenu(fileName = "InputActionGroup", menuName = "ScriptableObjects/InputActionGroup", order = 1)]
public class InputActionGroupScriptableObject : ScriptableObject
{
    [SerializeField]
    public List<InputActionScriptableObject> Actions;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsAnyDown()
    {
        // The scan stops at the first action whose buttonDown is set, so list order does not
        // change the result; an empty list yields false.
        int actionIndex = 0;
        while (actionIndex < this.Actions.Count)
        {
            bool buttonDown = this.Actions[actionIndex].buttonDown;
            if (!buttonDown)
            {
                actionIndex++;
                continue;
            }
            return buttonDown;
        }
        return false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsAnyUp()
    {
        // IsAnyUp and IsAny use the same first-match scan, over buttonUp and buttonHeld.
        int actionIndex = 0;
        while (actionIndex < this.Actions.Count)
        {
            bool buttonUp = this.Actions[actionIndex].buttonUp;
            if (!buttonUp)
            {
                actionIndex++;
                continue;
            }
            return buttonUp;
        }
        return false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsAny()
    {
        int actionIndex = 0;
        while (actionIndex < this.Actions.Count)
        {
            bool buttonHeld = this.Actions[actionIndex].buttonHeld;
            if (!buttonHeld)
            {
                actionIndex++;
                continue;
            }
            return buttonHeld;
        }
        return false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetLocalizedName()
    {
        // The first action owned by the current player and assigned to its current controller
        // names the group. With none, the name is empty.
        return this.Actions.FirstOrDefault((InputActionScriptableObject a) => a.Player == InputPlayerScriptableObject.currentPlayer && ZeepInput.IsActionAssignedToCurrentController(a.ID))?.GetLocalizedName() ?? string.Empty;
    }

    public bool GetPressed()
    {
        return this.IsAnyDown();
    }

    /// <summary>
    /// True on the frame the given action, one of this group's, goes down.
    /// </summary>
    public bool Next(InputActionScriptableObject action)
    {
        // An action that is not in the group gives false even if it went down.
        return this.Actions.Contains(action) && action.buttonDown;
    }
}
