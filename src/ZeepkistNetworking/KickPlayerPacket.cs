namespace ZeepkistNetworking
{
	/// <summary>
	/// The host asks to kick a player.
	/// </summary>
	public class KickPlayerPacket
	{
		public uint Id;
	}
}
