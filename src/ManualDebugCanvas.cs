/*
 * Each frame, shows the host the next playlist position, capped at the playlist length, out of
 * that length; other players see blank text.
 */
using System;
using UnityEngine;
using TMPro;

public class ManualDebugCanvas : MonoBehaviour
{
	public TextMeshProUGUI lobbyNextPlaylistIndex;
	
	public void Update()
	{
		if (Networker.Instance.IsConnectedAsHost)
		{
			lobbyNextPlaylistIndex.text = Mathf.Min(PlayerManager.Instance.playlistClearCounter+1,PlayerManager.Instance.playList.Count) + "/" + PlayerManager.Instance.playList.Count;
		}
		else
		{
			lobbyNextPlaylistIndex.text = "";

		}
	}

}
