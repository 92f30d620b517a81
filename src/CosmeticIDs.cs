using System;
using ZeepkistNetworking;

/// <summary>
/// Saved IDs of the chosen cosmetic of each family, as the progression file keeps them.
/// </summary>
[Serializable]
public class CosmeticIDs
{
    public int Zeepkist;
    public int Hat;
    public int Glasses;
    public int BodyPaint;
    public int Wheel;
    public int Paraglider;
    public int Horn;

    public CosmeticIDs()
    {
    }

    /// <summary>
    /// A set holding only the given item's ID, in the slot of its family.
    /// </summary>
    public CosmeticIDs(CosmeticItemBase item)
    {
        switch (item.FamilyType)
        {
        case CosmeticItemType.Zeepkist:
            Zeepkist = item.Id;
            break;
        case CosmeticItemType.Hat:
            Hat = item.Id;
            break;
        case CosmeticItemType.Glasses:
            Glasses = item.Id;
            break;
        case CosmeticItemType.BodyPaint:
            BodyPaint = item.Id;
            break;
        case CosmeticItemType.Wheel:
            Wheel = item.Id;
            break;
        case CosmeticItemType.Paraglider:
            Paraglider = item.Id;
            break;
        case CosmeticItemType.Horn:
            Horn = item.Id;
            break;
        }
    }
}
