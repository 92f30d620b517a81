using ZeepkistNetworking;

namespace ZeepkistClient
{
	/// <summary>
	/// The level the lobby plays, and whether it is ready locally.
	/// </summary>
	public static class LevelData
	{
		public static bool Valid;
		public static int ID;
		public static bool IsMod;
		public static int GameMode;
		public static LobbyLevel LevelDataArray;

		/// <summary>
		/// Where the level's file is (or is downloaded to) on this machine.
		/// </summary>
		public static string Path;
	}
}
