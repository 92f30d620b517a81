// Stand-in for the Steam client's per-user store: achievements, stats, leaderboards and workshop subscriptions in one JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Steamworks.Data;

namespace Steamworks
{
	internal class StandInState
	{
		public Dictionary<string, DateTime?> Achievements = new Dictionary<string, DateTime?>();
		public Dictionary<string, LeaderboardRecord> Leaderboards = new Dictionary<string, LeaderboardRecord>();
		public List<ulong> Subscribed = new List<ulong>();
		public Dictionary<ulong, DateTime> Installed = new Dictionary<ulong, DateTime>();
	}

	internal class LeaderboardRecord
	{
		public LeaderboardSort Sort;
		public LeaderboardDisplay Display;
		public int? Score;
		public int[] Details;
	}

	internal static class StandInStore
	{
		static StandInState state;
		static string statePath;

		internal static string Folder => Path.Combine(UnityEngine.Application.persistentDataPath, "steam-stand-in");

		internal static StandInState State
		{
			get
			{
				string path = Path.Combine(Folder, "stats.json");
				if (state == null || path != statePath)
				{
					statePath = path;
					state = File.Exists(path) ? JsonConvert.DeserializeObject<StandInState>(File.ReadAllText(path)) : new StandInState();
				}
				return state;
			}
		}

		internal static void Save()
		{
			string json = JsonConvert.SerializeObject(State, Formatting.Indented);
			Directory.CreateDirectory(Folder);
			File.WriteAllText(statePath, json);
		}

		internal static void Forget() => state = null;
	}
}
