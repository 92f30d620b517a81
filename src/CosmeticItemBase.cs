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

    /// <summary>
    /// The extra flag must be passed as true to confirm the change is made from the editor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetID(int newID, bool areYouSureYoureDoingThisFromTheEditor = false)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetOwnID()
    {
        return 0;
    } 

    /// <summary>
    /// Full ID that takes the shelf family into account, unlike GetOwnID.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetCompleteID()
    {
        return 0;
    }
}
