/// <summary>
/// This player's part in the online session: whether it hosts, and the session's difficulty.
/// </summary>
public static class NetworkMaster
{
	public static bool amHosting;

	public static int currentGameDifficulty;
}
