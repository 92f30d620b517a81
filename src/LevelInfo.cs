using System;

/// <summary>
/// Facts about one level: its names, its UID, the level it belongs to and the cosmetics that
/// finishing it unlocks.
/// </summary>
[Serializable]
public class LevelInfo
{
    public string LevelUID;
    public string level_name;
    public string internalGameObjectName;

    /// <summary>
    /// internalGameObjectName of the level this one belongs to; empty for a level of its own.
    /// </summary>
    public string belongsTo;

    public CosmeticUnlocks CosmeticUnlocks = new CosmeticUnlocks();

    public string LevelName => level_name;

    /// <summary>
    /// The name to show for this level: that of the given level when it belongs to this one, else
    /// this level's own.
    /// </summary>
    public string BelongsToName(LevelInfo belonging)
    {
        if (belonging != null && belonging.belongsTo == internalGameObjectName)
        {
            return belonging.level_name;
        }
        return level_name;
    }
}
