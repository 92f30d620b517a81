using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using ZeepkistNetworking;

/// <summary>
/// Base of every cosmetic: its ID, shelf placement, test-mode override and error fallback.
/// </summary>
public class CosmeticItemBase : MonoBehaviour
{
    [Header("Cosmetic Base")]

    [SerializeField]
    public int itemID;

    [Header("Shelf Options")]
    public CosmeticItemType itemType;
    public CosmeticShelf parentShelf;

    [Header("Display Shelf Options")]
    public CosmeticShelf alternativeOptionalDisplayShelf = null;

    [Header("Level Editor Options")]
    public bool overrideTestMode = false;

    [Header("Error Options")]
    public bool isErrorCosmetic;
    /// <summary>
    /// Item used in place of this one when it is marked as an error cosmetic.
    /// </summary>
    public CosmeticItemBase replaceErrorWithThis;

    [Header("Unlock")]
    public string itemName;

    /// <summary>
    /// The two stages of this item's unlock popup that have been played.
    /// </summary>
    public bool UnlockSequence1Completed;
    public bool UnlockSequence2Completed;

    /// <summary>
    /// Shop entry that also sells this unlockable, if any; buggedOutTransforms marks a shop item
    /// whose model transforms are broken.
    /// </summary>
    public StoreEntry storeItem;
    public bool buggedOutTransforms;

    /// <summary>
    /// The item a copy was made from; null on an item that is no copy.
    /// </summary>
    public CosmeticItemBase item;

    /// <summary>
    /// Same families and order as CosmeticItemType.
    /// </summary>
    public enum CosmeticItemTypeEnum
    {
        Zeepkist,
        Hat,
        Glasses,
        BodyPaint,
        Wheel,
        Paraglider,
        Horn
    }

    [Serializable]
    public class StoreEntry
    {
        public CosmeticItemBase storeItem;
    }

    public int Id => itemID;

    public CosmeticItemType FamilyType => itemType;

    public CosmeticItemType CosmeticItemType => itemType;

    public CosmeticItemTypeEnum CosmeticType => (CosmeticItemTypeEnum)itemType;

    /// <summary>
    /// True when the progression holds this item's ID in its family's unlock list.
    /// </summary>
    public bool GetUnlock()
    {
        ProgressionManager progression = ProgressionManager.Instance;
        return progression != null && progression.GetUnlockedCosmeticIDs(itemType).Contains(Id);
    }

    /// <summary>
    /// An item on a shelf with a special unlock condition needs it met, and one on a player-specific
    /// shelf needs one of its listed Steam IDs; then the progression decides.
    /// </summary>
    public bool IsUnlocked(ulong steamId)
    {
        if (parentShelf != null && !parentShelf.AllowUnlocked())
        {
            return false;
        }
        if (parentShelf != null && parentShelf.isPlayerSpecific && !parentShelf.PlayerSpecificIDs.Contains(steamId))
        {
            return false;
        }
        return GetUnlock();
    }

    /// <summary>
    /// The extra flag must be passed as true to confirm the change is made from the editor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetID(int newID, bool areYouSureYoureDoingThisFromTheEditor = false)
    {
        if (areYouSureYoureDoingThisFromTheEditor)
        {
            itemID = newID;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetOwnID()
    {
        return itemID;
    } 

    /// <summary>
    /// Full ID that takes the shelf family into account, unlike GetOwnID.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetCompleteID()
    {
        return ((parentShelf != null) ? parentShelf.GetFamilyID() : 0) + GetOwnID();
    }
}
