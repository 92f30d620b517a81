namespace ZeepkistNetworking
{
	/// <summary>
	/// Seconds left in the lobby's round.
	/// </summary>
	public class ChangeLobbyTimePacket
	{
		public int Time;
	}
}
