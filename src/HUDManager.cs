using System.Collections.Generic;
using ZeepkistClient;

/// <summary>
/// The lines the in-race HUD chat shows: player chat and lobby notices.
/// </summary>
public static class HUDManager
{
	public class ChatItem
	{
		public double time;
		public string message;
		public string name;
		public bool isLocalPlayer;
	}

	public static List<ChatItem> chatItems = new List<ChatItem>();

	/// <summary>
	/// Shows the current lobby message as a HUD chat line without a sender.
	/// </summary>
	public static void OnLobbyMessage()
	{
		chatItems.Add(new ChatItem { time = ZeepkistNetwork.Time, message = LobbyInfo.lobbyMessage.text, name = "" });
	}
}
