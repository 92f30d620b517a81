using System.Collections.Generic;

namespace ZeepkistNetworking
{
	/// <summary>
	/// The lobby as a joining client first sees it; sent empty, it asks for the state again.
	/// </summary>
	public class WorldStatePacket
	{
		public string Lobby;
		public bool HasLevel;
		public string LevelUID;
		public List<ZeepkistLobby> Lobbies;
		public List<int> PlayersInLobby;
		public List<string> RemovedLobbies;
		public List<string> MasterIDs;
		public List<PlayerBasePacket> Players;
		public bool HasLeaderboard;
		public LeaderboardPacket Leaderboard;
	}
}
