using System.Linq;
using Rewired;

/// <summary>
/// Reads Rewired actions by name, or a list of actions by their IDs, for one player; without a player id, player 0
/// is read. A list's button is down or up when any of its actions is, and its axis is the sum of theirs.
/// </summary>
public static class InputManager
{
    /// <summary>
    /// Player actions by their Rewired action ID.
    /// </summary>
    public enum PlayerActionType
    {
        ACCEPT = RewiredConsts.Action.Menu_MenuAccept
    }

    /// <summary>
    /// Shared controller sensitivity, a multiplier of 1 by default.
    /// </summary>
    public static float ControllerSensitivityValue = 1f;

    public static bool GetButtonDown(string actionName, int? playerId)
    {
        return GetPlayer(playerId).GetButtonDown(actionName);
    }

    public static bool GetButtonUp(string actionName, int? playerId)
    {
        return GetPlayer(playerId).GetButtonUp(actionName);
    }

    public static float GetAxis(string actionName, bool raw, int? playerId)
    {
        Player player = GetPlayer(playerId);
        return raw ? player.GetAxisRaw(actionName) : player.GetAxis(actionName);
    }

    public static bool GetButtonDown(InputActionScriptableObject[] actions, int? playerId)
    {
        return actions.Any(action => GetPlayer(playerId).GetButtonDown(action.ID));
    }

    public static bool GetButtonUp(InputActionScriptableObject[] actions, int? playerId)
    {
        return actions.Any(action => GetPlayer(playerId).GetButtonUp(action.ID));
    }

    public static float GetAxis(InputActionScriptableObject[] actions, bool raw, int? playerId)
    {
        Player player = GetPlayer(playerId);
        return actions.Sum(action => raw ? player.GetAxisRaw(action.ID) : player.GetAxis(action.ID));
    }

    private static Player GetPlayer(int? playerId)
    {
        return ReInput.players.GetPlayer(playerId ?? 0);
    }
}
