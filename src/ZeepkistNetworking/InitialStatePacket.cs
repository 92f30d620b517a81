namespace ZeepkistNetworking
{
	/// <summary>
	/// Ends the join: the lobby this client is now in.
	/// </summary>
	public class InitialStatePacket
	{
		public string LobbyId;
	}
}
