using Rewired;

/// <summary>
/// Reads Rewired actions by name for one player; without a player id, player 0 is read.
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

    private static Player GetPlayer(int? playerId)
    {
        return ReInput.players.GetPlayer(playerId ?? 0);
    }
}
