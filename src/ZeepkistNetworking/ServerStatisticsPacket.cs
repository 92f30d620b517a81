namespace ZeepkistNetworking
{
	/// <summary>
	/// Master server counts shown in the online menus.
	/// </summary>
	public class ServerStatisticsPacket
	{
		public int OnlinePlayers;
		public int ActiveLobbies;
		public int PlayersInLobbies;
	}
}
