namespace ZeepkistNetworking
{
	/// <summary>
	/// The lobby's game mode: how long a round lasts.
	/// </summary>
	public class ZeepkistNetworkGamemode
	{
		public double DurationSeconds;

		public double GetRoundLengthSeconds()
		{
			return DurationSeconds;
		}
	}
}
