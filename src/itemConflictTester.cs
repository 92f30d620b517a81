public class ItemConflictTester
{
    public CosmeticItemBase item;
    public string source;
}
