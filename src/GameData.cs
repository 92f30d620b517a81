using Rewired;
using UnityEngine;

/// <summary>
/// Fixed editor values and look-ups shared by the editor's tools.
/// </summary>
public static class GameData
{
    // Gizmos further from the camera than this can't be seen or grabbed.
    public const float BlockSelectionDistance = 1000f;

    /// <summary>
    /// The first keyboard key bound to the action, or no key.
    /// </summary>
    public static Key GetKeyboardKey(InputActionScriptableObject action)
    {
        if (action.elementMaps != null)
        {
            foreach (ActionElementMap map in action.elementMaps)
            {
                if (map.keyboardKeyCode != KeyCode.None)
                {
                    return map.keyboardKeyCode.ToKey();
                }
            }
        }
        return KeyCode.None.ToKey();
    }
}
