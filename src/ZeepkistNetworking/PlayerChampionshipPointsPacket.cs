namespace ZeepkistNetworking
{
	/// <summary>
	/// A player's championship points.
	/// </summary>
	public class PlayerChampionshipPointsPacket
	{
		public uint Id;
		public int Points;
	}
}
