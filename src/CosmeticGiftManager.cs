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
}
