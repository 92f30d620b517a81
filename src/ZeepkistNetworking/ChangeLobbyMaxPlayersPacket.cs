namespace ZeepkistNetworking
{
	/// <summary>
	/// A lobby's new player limit.
	/// </summary>
	public class ChangeLobbyMaxPlayersPacket
	{
		public string Id;
		public int MaxPlayers;
	}
}
