using UnityEngine;

/// <summary>
/// Puts server and lobby notices on the lobby message line.
/// </summary>
public static class ChatManager
{
	public static void UpdateLobbyMessage(string message, Color color)
	{
		LobbyInfo.lobbyMessage.text = message;
		LobbyInfo.lobbyMessage.color = color;
		LobbyInfo.lobbyMessage.CheckStringInBounds();
	}
}
