namespace ZeepkistNetworking
{
    /// <summary>
    /// Family of a cosmetic item; progression keeps one unlock list per family. Color is the menu
    /// name for BodyPaint.
    /// </summary>
    public enum CosmeticItemType
    {
        Zeepkist,
        Hat,
        Glasses,
        BodyPaint,
        Wheel,
        Paraglider,
        Horn,
        Color = BodyPaint
    }
}
