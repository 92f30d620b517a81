/// <summary>
/// Holds a level's index version, author name, UID and four medal times.
/// </summary>
public class v15LevelINDEX
{
    public int indexVersion;
    public string authorName;
    public string UID;
    public float TimeAuthor;
    public float TimeGold;
    public float TimeSilver;
    public float TimeBronze;
}
