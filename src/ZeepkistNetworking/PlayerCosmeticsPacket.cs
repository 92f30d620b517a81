namespace ZeepkistNetworking
{
	/// <summary>
	/// The cosmetics a player drives with.
	/// </summary>
	public class PlayerCosmeticsPacket
	{
		public uint Id;
		public int GhostColor;
		public int FrontTire;
		public int BackTire;
		public int Antenna;
		public int Decal;
		public int Eyes;
		public int Mouth;
		public int Horns;
	}
}
