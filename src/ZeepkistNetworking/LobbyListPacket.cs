namespace ZeepkistNetworking
{
	/// <summary>
	/// The whole lobby list; sent empty, it asks the master server for the list.
	/// </summary>
	public class LobbyListPacket
	{
		public ZeepkistLobby[] Lobbies;
	}
}
