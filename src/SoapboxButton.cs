/// <summary>
/// Wardrobe button for a soapbox.
/// </summary>
public class SoapboxButton : WardrobeButtons
{
    public CosmeticItemBase soapboxItem;
}
