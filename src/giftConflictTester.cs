public class GiftConflictTester
{
    public int giftType;
    public int giftID;
    public string source;
}
