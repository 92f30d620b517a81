using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using ZeepkistNetworking;

/// <summary>
/// Group of cosmetics of one type that share a family ID and an optional unlock condition.
/// </summary>
public class CosmeticShelf : MonoBehaviour
{
    public CosmeticItemType cosmeticType;
    public List<CosmeticItemBase> cosmetics;
    
    /// <summary>
    /// Family ID of the shelf, which GetCompleteID takes into account for each item's full ID.
    /// </summary>
    [SerializeField] public int familyID;

    [Header("Display Shelf Options")]
    public string localizedShelfName;
    public bool dontCreateDisplayShelf;
    /// <summary>
    /// A display shelf is set up at runtime only to present items, with its own display ID.
    /// </summary>
    public bool isDisplayShelf = false;
    public int displayID = 0;

    [Header("DLC Options")]
    public bool isDLC = false;
    public uint DLC_appID = 0;
    public bool isAchievement = false;
    public string Achievement_Name = "";

    /// <summary>
    /// Only the Steam IDs listed below may unlock this shelf.
    /// </summary>
    public bool isPlayerSpecific = false;
    public List<ulong> PlayerSpecificIDs = new List<ulong>();

    /// <summary>
    /// Unlocked by a server reward, matched on Zeepserver_ItemID.
    /// </summary>
    public bool isZeepserverUnlocked = false;
    public int Zeepserver_ItemID = 0;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetupAsDisplayShelf(int fullFamilyID, CosmeticItemType _cosmeticType, string _localizedShelfName)
    {
        isDisplayShelf = true;
        displayID = fullFamilyID;
        cosmeticType = _cosmeticType;
        localizedShelfName = _localizedShelfName;
        cosmetics = new List<CosmeticItemBase>();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsDisplayShelf()
    {
        return isDisplayShelf;
    }

    /// <summary>
    /// A display shelf goes by its display ID.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetFamilyID()
    {
        return isDisplayShelf ? displayID : familyID;
    }

    /// <summary>
    /// The shelf's items may count as unlocked when it has no special unlock condition or meets it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool AllowUnlocked()
    {
        return !HasSpecialUnlockCondition() || IsSpecialUnlockConditionMet();
    }

    /// <summary>
    /// True if any one of the four unlock flags is set; the flags are not exclusive and a shelf may
    /// have several.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool HasSpecialUnlockCondition()
    {
        if (isDLC || isAchievement || isPlayerSpecific || isZeepserverUnlocked)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Every condition that is set must hold for the signed-in player: the DLC installed, the
    /// achievement reached, the player listed. No server reward is known here, so a shelf unlocked
    /// by one stays locked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsSpecialUnlockConditionMet()
    {
        if (isDLC && !Steamworks.SteamApps.IsDlcInstalled(DLC_appID))
        {
            return false;
        }
        if (isAchievement && !new Steamworks.Achievement(Achievement_Name).State)
        {
            return false;
        }
        if (isPlayerSpecific && !PlayerSpecificIDs.Contains(SteamUserHandler.LoggedInUser().SteamId))
        {
            return false;
        }
        return !isZeepserverUnlocked;
    }
}
