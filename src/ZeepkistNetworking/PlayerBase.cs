using System.Collections.Generic;

namespace ZeepkistNetworking
{
	/// <summary>
	/// A player in a lobby: who it is, its host rights, and its results, one per level.
	/// </summary>
	public class PlayerBase
	{
		public class Result
		{
			public string LevelUID;
			public float Time;
			public int CPs;
		}

		public uint Id;
		public bool Steamworks;
		public ulong Steamid;
		public ulong DiscordID;
		public string Username;
		public bool IsHost;
		public bool HasChampionship;
		public string Lobby;
		public int Champ;
		public List<Result> Results = new List<Result>();

		public uint PlayerUUID => Id;

		public bool ResultExist(string levelUID, out int index)
		{
			index = Results.FindIndex(result => result.LevelUID == levelUID);
			return index >= 0;
		}
	}
}
