using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The adventure save: per adventure level id the medal of its best time (a LevelModeBase.MedalType),
/// 0 while the level is not won. It is read from the progression that ProgressionManager keeps.
/// </summary>
public class SaveStorage
{
    public Dictionary<string, int> adventureProgress = new Dictionary<string, int>();

    /// <summary>
    /// Reads the progression's adventure levels; without a progression the save is empty.
    /// </summary>
    public static SaveStorage ReadFromFile()
    {
        SaveStorage saveStorage = new SaveStorage();
        ProgressionManager progression = ProgressionManager.Instance;
        if (progression == null || progression.AllAdventureLevels == null)
        {
            return saveStorage;
        }
        foreach (LevelScriptableObject level in progression.AllAdventureLevels.Levels)
        {
            if (level is AdventureLevelScriptableObject adventureLevel)
            {
                saveStorage.adventureProgress[adventureLevel.id.ToString()] = (int)progression.GetAdventureMedal(adventureLevel);
            }
        }
        return saveStorage;
    }
}
