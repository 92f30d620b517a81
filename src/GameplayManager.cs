using UnityEngine;

/// <summary>
/// Starts the run of the current level: time runs at normal speed and the player gets driving
/// input.
/// </summary>
public static class GameplayManager
{
    public static void StartRun()
    {
        Time.timeScale = 1f;
        if (InputPlayerScriptableObject.currentPlayer != null)
        {
            InputPlayerScriptableObject.currentPlayer.EnableGameplayInput();
        }
    }
}
