using UnityEngine;

/// <summary>
/// Starts the run of the current level: time runs at normal speed, the player gets driving input
/// and the selected level is loaded to race.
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
        PlayerManager.Instance.LoadSelectedLevel();
    }
}
