using System.Linq;
using Rewired;
using UnityEngine;

/// <summary>
/// Reads the menu actions: the held direction for navigation, and accept, cancel and retry presses.
/// </summary>
public class GetMenuInput : MonoBehaviour
{
    [Header("Inputs")]
    public InputActionScriptableObject EscapeAction;
    public InputActionGroupScriptableObject GoUpInputAction;
    public InputActionGroupScriptableObject GoDownInputAction;
    public InputActionGroupScriptableObject GoLeftInputAction;
    public InputActionGroupScriptableObject GoRightInputAction;
    public InputActionGroupScriptableObject AcceptInputAction;
    public InputActionGroupScriptableObject CancelInputAction;
    public InputActionGroupScriptableObject PauseInputAction;
    public InputActionGroupScriptableObject RetryInputAction;

    /// <summary>
    /// The Rewired player that owns the escape action.
    /// </summary>
    public Player Player
    {
        get { return EscapeAction.Player.player; }
    }

    /// <summary>
    /// The direction held now: x is right minus left, y is up minus down.
    /// </summary>
    public Vector2 GetButton()
    {
        float x = (IsHeld(GoRightInputAction, false) ? 1f : 0f) - (IsHeld(GoLeftInputAction, true) ? 1f : 0f);
        float y = (IsHeld(GoUpInputAction, false) ? 1f : 0f) - (IsHeld(GoDownInputAction, true) ? 1f : 0f);
        return new Vector2(x, y);
    }

    /// <summary>
    /// An action that uses its negative half counts as held on the negative side of its axis.
    /// </summary>
    static bool IsHeld(InputActionGroupScriptableObject group, bool negativeSide)
    {
        return group.Actions.Any(a => negativeSide && a.UseNegativeInput ? a.axis < -0.5f : a.axis > 0.5f);
    }

    public InputActionGroupScriptableObject GetCancel()
    {
        return CancelInputAction;
    }

    public bool IsItPressed(InputActionGroupScriptableObject group)
    {
        return group.IsAnyDown();
    }

    /// <summary>
    /// Reads the action's player: an action that uses its negative half is pressed on that side, so two
    /// actions can share one axis, one for each direction.
    /// </summary>
    public bool IsItPressed(InputActionScriptableObject action)
    {
        Player player = action.Player.player;
        return action.UseNegativeInput ? player.GetNegativeButtonDown(action.ID) : player.GetButtonDown(action.ID);
    }

    /// <summary>
    /// Uses up this frame's cancel press, so no other menu reacts to it too.
    /// </summary>
    public void Cancel()
    {
        foreach (InputActionScriptableObject action in CancelInputAction.Actions)
        {
            action.buttonDown = false;
        }
    }

    public bool GetWantsRetryDown()
    {
        return RetryInputAction.IsAnyDown();
    }
}
