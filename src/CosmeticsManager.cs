/// <summary>
/// Which garage slot is unsheathed: taken out to be tried on. The slot is an index of a page and
/// whether it is a cosmetic or a character part; -1 is none.
/// </summary>
public static class CosmeticsManager
{
    public static int unsheathedIndex = -1;
    public static bool unsheathedIsCosmetic;

    public static bool CosmeticIsUnsheathed(int index, bool isCosmetic)
    {
        return index == unsheathedIndex && isCosmetic == unsheathedIsCosmetic;
    }
}
