using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Queues the unlocks earned in a run, in order, for the adventure map to play afterwards.
/// </summary>
public class PostRunManager : MonoBehaviour
{
    public List<AvonturenUnlockData> UnlockEventDataList = new List<AvonturenUnlockData>();

    /// <summary>
    /// Queues an unlock popup for an item; attributes are the item's LevelUnlockAttributes.
    /// </summary>
    public void EnqueueCustomUnlockPopup(AvonturenUnlockData unlockData, LevelUnlockAttributes attributes)
    {
        UnlockEventDataList.Add(unlockData);
    }
}
