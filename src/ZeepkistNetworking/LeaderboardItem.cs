namespace ZeepkistNetworking
{
	/// <summary>
	/// One row of a lobby leaderboard.
	/// </summary>
	public class LeaderboardItem
	{
		public uint Id;
		public string Username;
		public float Time;
		public int Points;
	}
}
