using UnityEngine;

/// <summary>
/// Keeps the player's data on disk.
/// </summary>
public static class ScoreManager
{
    /// <summary>
    /// Writes the settings file of the scene's Instellingen, if any, and flushes the preferences.
    /// </summary>
    public static void SavePlayerSettings()
    {
        Instellingen instellingen = Object.FindObjectOfType<Instellingen>();
        if (instellingen != null)
        {
            instellingen.SaveWaarden();
        }
        PlayerPrefs.Save();
    }
}
