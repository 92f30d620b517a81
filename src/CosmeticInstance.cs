using System;
using ZeepkistNetworking;

/// <summary>
/// A cosmetic as it is worn on a model: the worn item and the slots it may be applied to, the
/// slot it fills first.
/// </summary>
[Serializable]
public class CosmeticInstance
{
    public CosmeticItemBase cosmeticItem;
    public ApplyCosmeticToEnum[] whereCanThisCosmeticBeApplied;
}
