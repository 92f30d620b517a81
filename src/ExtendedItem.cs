using System;
using Newtonsoft.Json;

[Serializable]
public class ExtendedItem
{
    /// <summary>
    /// A ulong is used because Steam workshop item IDs are 64-bit.
    /// </summary>
    public ulong itemID;
    public string directory;
    public string name;
    public string previewURL;

    public ulong authorSteamID;
    public string authorSteamName;
    public string metadata_author;

    /// <summary>
    /// The item's folder and workshop ID under the names the level manager uses.
    /// </summary>
    [JsonIgnore]
    public string workshopDirectory
    {
        get { return directory; }
        set { directory = value; }
    }

    [JsonIgnore]
    public ulong SteamID => itemID;
}
