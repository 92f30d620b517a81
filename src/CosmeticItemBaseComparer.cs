using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// Ordering rule for cosmetic items, used when sorting lists of them.
/// </summary>
public class CosmeticItemBaseComparer : IComparer<CosmeticItemBase>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int Compare(CosmeticItemBase x, CosmeticItemBase y)
    {
        return 0;
    }
}
