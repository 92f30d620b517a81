namespace ZeepkistNetworking
{
	/// <summary>
	/// A player joined the lobby.
	/// </summary>
	public class PlayerConnectedPacket
	{
		public PlayerBasePacket Player;
	}
}
