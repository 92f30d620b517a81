namespace ZeepkistNetworking
{
	/// <summary>
	/// LocalID marks (or, without Allow, unmarks) FavoriteID as a favourite.
	/// </summary>
	public class FavoritePlayerPacket
	{
		public uint LocalID;
		public uint FavoriteID;
		public bool Allow;
	}
}
