namespace ZeepkistNetworking
{
	/// <summary>
	/// A player left the lobby.
	/// </summary>
	public class PlayerDisconnectedPacket
	{
		public PlayerBasePacket Player;
	}
}
