namespace ZeepkistNetworking
{
	/// <summary>
	/// A player's result on a level, in both directions.
	/// </summary>
	public class PlayerUpdateResultPacket
	{
		public PlayerBasePacket Player;
		public PlayerBase.Result Result;
	}
}
