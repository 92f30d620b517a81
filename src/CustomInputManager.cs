using Rewired;

/// <summary>
/// Texts for the controls that player 0 has bound.
/// </summary>
public static class CustomInputManager
{
    /// <summary>
    /// The first keyboard key bound to the action, in brackets, e.g. "[Return]"; empty when none is
    /// bound.
    /// </summary>
    public static string GetButtonGlyph(InputManager.PlayerActionType action)
    {
        Player player = ReInput.players.GetPlayer(0);
        foreach (ControllerMap map in player.controllers.maps.GetMaps(ControllerType.Keyboard, 0))
        {
            foreach (ActionElementMap element in map.AllMaps)
            {
                if (element.actionId == (int)action)
                {
                    return "[" + element.elementIdentifierName + "]";
                }
            }
        }
        return "";
    }
}
