namespace ZeepkistNetworking
{
	/// <summary>
	/// The player with this id becomes host; also the host's request for it.
	/// </summary>
	public class ChangeLobbyMasterPacket
	{
		public uint Id;
	}
}
