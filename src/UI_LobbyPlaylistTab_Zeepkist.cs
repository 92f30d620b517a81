using UnityEngine;

/// <summary>
/// The lobby playlist tab; refreshPlaylist asks it to redraw the playlist.
/// </summary>
public class UI_LobbyPlaylistTab_Zeepkist : MonoBehaviour
{
	public bool refreshPlaylist;
}
