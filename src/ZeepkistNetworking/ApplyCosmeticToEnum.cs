namespace ZeepkistNetworking
{
    /// <summary>
    /// Slot of a player's cosmetics that an item is worn in, one per slot of CosmeticsV16.
    /// </summary>
    public enum ApplyCosmeticToEnum
    {
        Zeepkist,
        FrontWheels,
        RearWheels,
        Paraglider,
        Hat,
        Glasses,
        ColorBody,
        ColorLeftArm,
        ColorRightArm,
        ColorLeftLeg,
        ColorRightLeg,
        Horn
    }
}
