using ZeepkistClient;

namespace ZeepkistNetworking
{
	/// <summary>
	/// A lobby as the master server lists it, with the game server that hosts it.
	/// </summary>
	public class ZeepkistLobby
	{
		public string id;
		public string name;
		public string ip;
		public int port;
		public int maxplayers;
		public int PlayerCount;
		public bool IsPublic;
		public bool IsOnline;
		public bool Backwards;

		public int MaxMembers => maxplayers;

		public bool IsLobbyPrivate => !IsPublic;

		/// <summary>
		/// Lobby data by key: "RoomCode" is the id, "RoomName" the name; other keys have none.
		/// </summary>
		public string GetData(string key)
		{
			return key == "RoomCode" ? id : key == "RoomName" ? name : null;
		}

		/// <summary>
		/// The changes below apply here at once and are sent to the server for the other players.
		/// </summary>
		public void SetData(string key, string value)
		{
			if (key != "RoomName")
				return;
			name = value;
			ZeepkistNetwork.NetworkClient.Send(new ChangeLobbyNamePacket { Id = id, Name = value });
		}

		public void SetMaxMembers(int maxMembers)
		{
			maxplayers = maxMembers;
			ZeepkistNetwork.NetworkClient.Send(new ChangeLobbyMaxPlayersPacket { Id = id, MaxPlayers = maxMembers });
		}

		public void SetPrivacy(bool isPrivate)
		{
			IsPublic = !isPrivate;
			ZeepkistNetwork.NetworkClient.Send(new ChangeLobbyVisibilityPacket { Id = id, IsPublic = IsPublic });
		}
	}
}
