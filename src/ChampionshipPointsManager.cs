using ZeepkistClient;

/// <summary>
/// The lobby players' championship points.
/// </summary>
public static class ChampionshipPointsManager
{
	public static void ResetPoints()
	{
		foreach (ZeepkistNetworkPlayer player in ZeepkistNetwork.Players.Values)
			player.Champ = 0;
	}
}
