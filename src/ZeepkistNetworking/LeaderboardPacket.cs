using System.Collections.Generic;

namespace ZeepkistNetworking
{
	/// <summary>
	/// A lobby's results on its current level.
	/// </summary>
	public class LeaderboardPacket
	{
		public string LobbyId;
		public List<LeaderboardItem> Results;
	}
}
