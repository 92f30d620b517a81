namespace ZeepkistNetworking
{
	/// <summary>
	/// A player's soapbox state (a GhostController.GState).
	/// </summary>
	public class PlayerZeepkistStatePacket
	{
		public uint Id;
		public byte State;
	}
}
