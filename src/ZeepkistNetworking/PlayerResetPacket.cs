namespace ZeepkistNetworking
{
	/// <summary>
	/// A player restarted the level.
	/// </summary>
	public class PlayerResetPacket
	{
		public uint Id;
	}
}
