using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Rewired;
using UnityEngine;

/// <summary>
/// Groups several actions so a caller can ask whether any of them was pressed, released or held.
/// </summary>
[CreateAssetMenu(fileName = "InputActionGroup", menuName = "ScriptableObjects/InputActionGroup", order = 1)]
public class InputActionGroupScriptableObject : ScriptableObject
{
    [SerializeField]
    public List<InputActionScriptableObject> Actions;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsAnyDown()
    {
        // Returns true at the first action whose flag is set. An empty list gives false.
        int num = 0;
        while (num < this.Actions.Count)
        {
            bool buttonDown = this.Actions[num].buttonDown;
            if (!buttonDown)
            {
                num++;
                continue;
            }
            return buttonDown;
        }
        return false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsAnyUp()
    {
        int num = 0;
        while (num < this.Actions.Count)
        {
            bool buttonUp = this.Actions[num].buttonUp;
            if (!buttonUp)
            {
                num++;
                continue;
            }
            return buttonUp;
        }
        return false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsAny()
    {
        int num = 0;
        while (num < this.Actions.Count)
        {
            bool buttonHeld = this.Actions[num].buttonHeld;
            if (!buttonHeld)
            {
                num++;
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
        return this.Actions.Contains(action) && action.buttonDown;
    }
}
