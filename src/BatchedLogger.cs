using UnityEngine;

/// <summary>
/// Writes the game's informational messages to the log.
/// </summary>
public static class BatchedLogger
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}
