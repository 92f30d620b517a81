using ZeepkistClient;

/// <summary>
/// Facts about the map of the online game.
/// </summary>
public static class NetworkMapLoader
{
    /// <summary>
    /// True while in an online game whose local player plays for the championship.
    /// </summary>
    public static bool IsChampionshipLeaderboard()
    {
        return ZeepkistNetwork.IsConnectedToGame && ZeepkistNetwork.LocalPlayer != null && ZeepkistNetwork.LocalPlayer.HasChampionship;
    }
}
