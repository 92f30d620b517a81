using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PlaylistSaveJSON
{
    public string name;
    /// <summary>
    /// Nothing here ties amountOfLevels to UID.Count or levels.Count.
    /// </summary>
    public int amountOfLevels;
    public double roundLength;
    public bool shufflePlaylist;
    public List<string> UID;
    public List<OnlineZeeplevel> levels;

    /// <summary>
    /// The playlist menu's file: version 1, the saving player and the levels with their files.
    /// </summary>
    public int version;
    public ulong steamid;
    public string steam_name;
    public PlaylistListLevelJSON[] playlist;
}
