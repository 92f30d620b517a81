using UnityEngine;

/// <summary>
/// Marks an item as an unlock of an adventure level, so an unlock popup can be shown for it.
/// </summary>
public class LevelUnlockAttributes : MonoBehaviour
{
    /// <summary>
    /// What an unlock popup presents: a cosmetic under its header, a block folder or a level.
    /// </summary>
    public enum LevelUnlockTypeEnum
    {
        CosmeticHeader,
        BlockFolder,
        Level
    }
}
