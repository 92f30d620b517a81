/*
 * Holds inspector-set data for one adventure level: its identity, medal times, level contents, the
 * cosmetics granted for each medal tier, and links to neighbouring levels. It has no behaviour of
 * its own.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class AvonturenLevelPrefab : MonoBehaviour
{
    [Header("Meta")]
    public string level_name;
    public string UID;
    public int level_non_zero_index;
    public Sprite level_thumbnail;

    [Header("Times")]
    public float authorTime;
    public float goldTime;
    public float silverTime;
    public float bronzeTime;

    [Header("Level Itself")]
    public TextAsset level_data;

    [Header("Unlocks (legacy)")]
    public int unlockItem;
    public unlockItemType unlockType;
    /// <summary>
    /// Nothing is the first member, so it is the value unlockType has on a newly added component.
    /// </summary>
    public enum unlockItemType
    {
        Nothing,
        Zeepkist,
        Hoedje,
        Kleur,
        Mapje
    }

    [Header("Unlock Cosmetics")]
    public List<CosmeticItemBase> unlockListAuthor;
    public List<CosmeticItemBase> unlockListGold;
    public List<CosmeticItemBase> unlockListSilver;
    public List<CosmeticItemBase> unlockListBronze;
    public List<CosmeticItemBase> unlockListFinished;

    [Header("Unlock Blocks")]
    public int optionalUnlockBlocksFolder;

    /// <summary>
    /// Each level stores both its predecessors and the levels it unlocks, and nothing here keeps
    /// the two lists in step.
    /// </summary>
    [Header("Next / Previous Levels")]
    public List<AvonturenLevelPrefab> previousLevels;
    public List<AvonturenLevelPrefab> unlockLevels;
}
