using UnityEngine;
using System.Collections.Generic;
using ZeepkistNetworking;

[SerializeField]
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
}
