/// <summary>
/// Holds a level's name, UID and zeepHash strings.
/// </summary>
public class Level_DataObject
{
    public string name;
    public string UID;
    public string zeepHash;
}
