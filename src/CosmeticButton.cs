/// <summary>
/// Wardrobe button for a cosmetic item such as a hat.
/// </summary>
public class CosmeticButton : WardrobeButtons
{
    public CosmeticItemBase cosmeticItem;
}
