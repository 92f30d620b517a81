/// <summary>
/// Holds the medal times for author, gold, silver and bronze, plus an isLegit flag.
/// </summary>
public class Medals_DataObject
{
    public bool isLegit;
    public float author;
    public float gold;
    public float silver;
    public float bronze;
}
