using System.Collections.Generic;

namespace ZeepkistNetworking
{
	/// <summary>
	/// Changed and removed lobbies since the last list.
	/// </summary>
	public class LobbyListUpdatePacket
	{
		public List<ZeepkistLobby> Lobbies;
		public List<string> RemovedLobbyIds;
	}
}
