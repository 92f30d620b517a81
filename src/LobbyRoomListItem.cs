/*
 * One row of the lobby list. LobbyManager.DrawRoomList fills it through DrawItem with a lobby's
 * ID, name and player count, or with blanks for an empty slot, and its join button hands the
 * stored ID back to that manager's JoinRoom.
 */
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ZeepkistNetworking;

public class LobbyRoomListItem : MonoBehaviour
{
	[Header("Internal")]
	public string roomID = "";

	public LobbyManager lobby;

	[Header("Components")]
	public GenericButton joinButton;

	public TextMeshProUGUI roomName;

	public TextMeshProUGUI roomPlayers;

	public Image background;

	[Header("Colors Yo")]
	public Color backgroundEnabled0;

	public Color backgroundEnabled1;

	public Color backgroundDisabled0;

	public Color backgroundDisabled1;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DrawItem(string newID, string theName, string players, int i, bool disabled, bool disabledButton, LobbyManager _lobby, ulong SteamID)
	{
		roomID = newID;
		lobby = _lobby;
		roomName.text = theName;
		roomPlayers.text = players;
		joinButton.SetDisabled(disabledButton);
		if (disabled)
		{
			// Even and odd rows alternate two shades, with a greyed pair for empty slots.
			background.color = i % 2 == 0 ? backgroundDisabled0 : backgroundDisabled1;
		}
		else
		{
			background.color = i % 2 == 0 ? backgroundEnabled0 : backgroundEnabled1;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void JoinRoom()
	{
		if (!joinButton.disabled)
		{
			lobby.JoinRoom(roomID);
		}
	}
}
