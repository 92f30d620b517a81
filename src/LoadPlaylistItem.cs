/*
 * One button in the playlist loader. RefreshPlaylistLoader and the loader page methods fill in its
 * name, level count and file path, and clicking it asks the playlist menu to load that file.
 */
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using ZeepkistClient;

public class LoadPlaylistItem : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NextPage()
    {
        // Not used
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PrevPage()
    {
        // Not used
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SelectThingOne()
    {
        // Passes the display name plus .json as the file name, which LoadThisPlaylist writes into
        // the playlist name field.
        playlistMenuMenuScript.LoadThisPlaylist(playlistURL, playlistName.text + ".json");
    }

    [Header("Internal")]
    public string playlistURL;

    public string fileName;

    [Header("Components")]
    public TextMeshProUGUI playlistName;

    public TextMeshProUGUI playlistLevelCount;
    public PlaylistMenu playlistMenuMenuScript;
    public GenericButton theButton;

    [Header("Colors Yo")]
    public Color backgroundEnabled0;

    public Color backgroundEnabled1;
}
