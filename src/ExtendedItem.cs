using System;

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
}
