namespace ZeepkistNetworking
{
	/// <summary>
	/// The game state of the lobby the client is in.
	/// </summary>
	public class LobbyGamestate
	{
		public ZeepkistNetworkGamemode gameMode = new ZeepkistNetworkGamemode();
	}
}
