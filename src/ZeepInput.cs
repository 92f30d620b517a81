using System.Collections.Generic;
using System.Text.RegularExpressions;
using Rewired;

/// <summary>
/// Input helpers for prompts: whether an action is bound on the device in use, and readable key names.
/// </summary>
public static class ZeepInput
{
    /// <summary>
    /// True when a map of the current player's last used controller binds the action.
    /// </summary>
    public static bool IsActionAssignedToCurrentController(int actionId)
    {
        Player player = InputPlayerScriptableObject.currentPlayer.player;
        Controller controller = player.controllers.GetLastActiveController();
        if (controller == null)
        {
            return false;
        }
        List<ActionElementMap> found = new List<ActionElementMap>();
        foreach (ControllerMap map in player.controllers.maps.GetMaps(controller.type, controller.id))
        {
            if (map.GetElementMapsWithAction(actionId, found) > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Turns a KeyCode name into a label: "Alpha1" becomes "1", "LeftShift" becomes "Left Shift".
    /// </summary>
    public static string RemoveUnityFormatting(string keyName)
    {
        if (keyName.StartsWith("Alpha") && keyName.Length > 5)
        {
            keyName = keyName.Substring(5);
        }
        return Regex.Replace(keyName, "(?<=[a-z])(?=[A-Z0-9])", " ");
    }
}
