namespace ZeepkistNetworking
{
	/// <summary>
	/// Server clock against this client's; sent empty, it asks for a sync.
	/// </summary>
	public class TimeSyncPacket
	{
		public int offset;
		public double now;
	}
}
