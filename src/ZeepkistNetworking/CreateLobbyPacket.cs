namespace ZeepkistNetworking
{
	/// <summary>
	/// Asks the master server for a new lobby.
	/// </summary>
	public class CreateLobbyPacket
	{
		public string Name;
		public int MaxPlayers;
		public bool IsPublic;
	}
}
