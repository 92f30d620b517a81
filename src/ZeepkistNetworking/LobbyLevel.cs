namespace ZeepkistNetworking
{
	/// <summary>
	/// A lobby level: where to get it (workshop or mod) and its medal times.
	/// </summary>
	public class LobbyLevel
	{
		public int ID;
		public string LevelUID;
		public string LevelName;
		public string AuthorName;
		public ulong WorkshopID;

		/// <summary>
		/// Where a level that is not on the workshop is downloaded from.
		/// </summary>
		public string DownloadUrl;

		public bool IsMod;
		public string ModID;
		public int GameMode;
		public float Gold;
		public float Silver;
		public float Bronze;
		public float Author;
	}
}
