/// <summary>
/// Platform state shared by the race screens.
/// </summary>
public static class Steam_Manager
{
	/// <summary>
	/// Whether the level's leaderboard has been found, so times can be sent to it.
	/// </summary>
	public static bool LeaderboardInitialized;
}
