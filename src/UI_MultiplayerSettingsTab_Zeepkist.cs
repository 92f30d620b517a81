using ZeepkistNetworking;

/// <summary>
/// The multiplayer settings tab: which lobby level is being downloaded, and by whom it is.
/// </summary>
public static class UI_MultiplayerSettingsTab_Zeepkist
{
	public static LobbyLevel DownloadingLevel;
	public static string DownloadingAuthor;

	public static void StartedDownload(LobbyLevel level, string authorName)
	{
		DownloadingLevel = level;
		DownloadingAuthor = authorName;
	}
}
