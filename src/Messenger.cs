using UnityEngine;

/// <summary>
/// Writes the game's log messages to the engine's log at their level.
/// </summary>
public static class Messenger
{
    public static void Log(string message, MsgLevel level)
    {
        switch (level)
        {
            case MsgLevel.Error:
                Debug.LogError(message);
                break;
            case MsgLevel.Warning:
                Debug.LogWarning(message);
                break;
            default:
                Debug.Log(message);
                break;
        }
    }
}
