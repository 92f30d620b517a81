// Stand-in for Facepunch.Steamworks' SteamUserStats and Achievement: stats, achievements and leaderboards kept in a local file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Steamworks.Data;

namespace Steamworks
{
	public static class SteamUserStats
	{
		public static IEnumerable<Achievement> Achievements => StandInStore.State.Achievements.Keys.Select(name => new Achievement(name)).ToList();

		public static bool RequestCurrentStats() => true;

		public static bool StoreStats()
		{
			StandInStore.Save();
			return true;
		}

		public static int GetStatInt(string name) => StandInStore.State.Stats.TryGetValue(name, out int value) ? value : 0;

		public static bool SetStat(string name, int value)
		{
			StandInStore.State.Stats[name] = value;
			return true;
		}

		public static bool AddStat(string name, int amount = 1) => SetStat(name, GetStatInt(name) + amount);

		public static Task<Leaderboard?> FindOrCreateLeaderboardAsync(string name, LeaderboardSort sort, LeaderboardDisplay display)
		{
			if (!StandInStore.State.Leaderboards.ContainsKey(name))
			{
				StandInStore.State.Leaderboards[name] = new LeaderboardRecord { Sort = sort, Display = display };
				StandInStore.Save();
			}
			return FindLeaderboardAsync(name);
		}

		public static Task<Leaderboard?> FindLeaderboardAsync(string name) =>
			Task.FromResult(StandInStore.State.Leaderboards.ContainsKey(name) ? new Leaderboard(name) : (Leaderboard?)null);
	}

	public struct Achievement
	{
		readonly string identifier;

		public Achievement(string name)
		{
			identifier = name;
		}

		public string Identifier => identifier;

		public string Name => identifier;

		public bool State => StandInStore.State.Achievements.TryGetValue(identifier, out DateTime? unlocked) && unlocked != null;

		public bool Trigger(bool apply = true)
		{
			if (!State)
				StandInStore.State.Achievements[identifier] = DateTime.UtcNow;
			return !apply || SteamUserStats.StoreStats();
		}

		public bool Clear()
		{
			StandInStore.State.Achievements[identifier] = null;
			return SteamUserStats.StoreStats();
		}
	}
}
