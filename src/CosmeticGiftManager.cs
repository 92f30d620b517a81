using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gift type and index identify the cosmetic; triggeredThisLevel marks it claimed this level.
/// </summary>
public class CosmeticGiftManager : MonoBehaviour
{
    public int giftType;
    public int giftIndex;

    public GameObject giftContainer;
    public GameObject checkmarkContainer;

    public GameObject extraVisibleGift;
    public GameObject extraVisibleCheckmark;

    public List<GameObject> giftObjects;

    public bool triggeredThisLevel;

    public bool disabledForHoliday;

    /// <summary>
    /// A gift already unlocked shows its checkmark instead of the gift.
    /// </summary>
    public void Start()
    {
        ShowClaimed(IsUnlocked());
    }

    /// <summary>
    /// The soapbox that enters the gift claims it once a level: its items are unlocked in the
    /// progression, and the checkmark shows.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (!other.gameObject.activeInHierarchy || triggeredThisLevel || disabledForHoliday)
        {
            return;
        }
        triggeredThisLevel = true;
        foreach (CosmeticItemBase item in GetItems())
        {
            ProgressionManager.Instance.UnlockCosmetics(item.FamilyType, new List<int> { item.Id });
        }
        ShowClaimed(true);
    }

    private List<CosmeticItemBase> GetItems()
    {
        return GiftsManager.Instance.GetGift((GiftsManager.GiftType)giftType, giftIndex);
    }

    private bool IsUnlocked()
    {
        return GetItems().TrueForAll((CosmeticItemBase item) => item.GetUnlock());
    }

    private void ShowClaimed(bool claimed)
    {
        giftContainer.SetActive(!claimed);
        checkmarkContainer.SetActive(claimed);
        if (extraVisibleGift != null)
        {
            extraVisibleGift.SetActive(!claimed);
        }
        if (extraVisibleCheckmark != null)
        {
            extraVisibleCheckmark.SetActive(claimed);
        }
    }
}
