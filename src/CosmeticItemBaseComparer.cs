using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// Ordering rule for cosmetic items, used when sorting lists of them: by family, then by full ID.
/// </summary>
public class CosmeticItemBaseComparer : IComparer<CosmeticItemBase>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int Compare(CosmeticItemBase x, CosmeticItemBase y)
    {
        int family = x.FamilyType.CompareTo(y.FamilyType);
        return (family != 0) ? family : x.GetCompleteID().CompareTo(y.GetCompleteID());
    }
}
