namespace ZeepkistNetworking
{
	/// <summary>
	/// Asks the server to reset the lobby's championship points.
	/// </summary>
	public class ResetChampionshipPointsPacket
	{
	}
}
