using System.Collections.Generic;
using ZeepkistNetworking;

namespace ZeepkistClient
{
	/// <summary>
	/// The last leaderboard received for a lobby.
	/// </summary>
	public class Leaderboard
	{
		public string LobbyId;
		public List<LeaderboardItem> Results = new List<LeaderboardItem>();

		public void OnLeaderboardPacketReceived(LeaderboardPacket packet)
		{
			LobbyId = packet.LobbyId;
			Results = packet.Results ?? new List<LeaderboardItem>();
		}
	}
}
