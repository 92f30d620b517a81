/*
 * A record of one gift's type, ID, source and cosmetic identity.
 */
using ZeepkistNetworking;

public class GiftConflictTester
{
    public int giftType;
    public int giftID;
    public string source;

    public int secretGiftExists;
    public CosmeticItemType familyType;
    public int id;
}
