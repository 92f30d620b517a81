using ZeepkistNetworking;

public class ItemConflictTester
{
    public CosmeticItemBase item;
    public string source;

    /// <summary>
    /// 1 for a wrecking ball, 2 for a normal soapbox, 0 for an item told apart by family and id.
    /// </summary>
    public int isBaseGameItem;
    public CosmeticItemType familyType;
    public int id;
    public int secretGiftExists;
}
