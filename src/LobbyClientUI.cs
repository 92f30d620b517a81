/// <summary>
/// Download progress of the lobby's level, as the lobby UI shows it.
/// </summary>
public static class LobbyClientUI
{
	public class LobbyClientLevelProgressPacket
	{
		public float Progress;
		public string Bundle;
		public float Gold;
		public float Silver;
		public float Bronze;
		public float AuthorMedal;
	}

	public static LobbyClientLevelProgressPacket CurrentDownload;

	public static void DownloadingLevel(LobbyClientLevelProgressPacket progress)
	{
		CurrentDownload = progress;
	}
}
