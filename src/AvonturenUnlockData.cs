/*
 * Describes one adventure unlock: the cosmetic, block folder or level it grants, and what its
 * popup shows.
 */
using UnityEngine;
using TMPro;

public class AvonturenUnlockData : MonoBehaviour
{
    [Header("Unlocks")]
    public CosmeticItemBase unlockItem;

    public int unlockBlockFolder;

    public string unlockLevel;
    public Sprite unlockLevelThumbnail;
    public int amountOfItems;

    [Header("Popup")]
    public string UnlockName;
    public LevelUnlockAttributes.LevelUnlockTypeEnum type;
    /// <summary>
    /// When unlockItem is empty, AvonturenGarage.KingUnlockNew takes the cosmetic from here
    /// instead.
    /// </summary>
    public CosmeticThumbnailData CosmeticThumbnailData;
}
