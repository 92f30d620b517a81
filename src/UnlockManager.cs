using UnityEngine;

/// <summary>
/// Describes the unlocks, one per CRLF-separated line, for the pause menu.
/// </summary>
public class UnlockManager : MonoBehaviour
{
    /// <summary>
    /// The gifts as they stand: after a line break, a line per gift type with how many of its
    /// gifts are unlocked.
    /// </summary>
    public string unlockDescs
    {
        get
        {
            string descs = "";
            foreach (GiftsManager.GiftType giftType in System.Enum.GetValues(typeof(GiftsManager.GiftType)))
            {
                descs += "\r\n" + giftType + " gifts: " + GiftsManager.Instance.GetCurrentGiftCount(giftType)
                    + "/" + GiftsManager.Instance.GetGifts(giftType).Count;
            }
            return descs;
        }
    }
}
