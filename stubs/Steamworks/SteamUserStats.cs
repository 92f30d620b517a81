// Stand-in for Facepunch.Steamworks' SteamUserStats and Achievement: stats, achievements and leaderboards kept in a local file.
using System;
using System.Threading.Tasks;
using Steamworks.Data;

namespace Steamworks
{
	public static class SteamUserStats
	{
		/// <summary>
		/// Saves the whole local store and always returns true, whereas Steam's StoreStats can fail
		/// and return false.
		/// </summary>
		public static bool StoreStats()
		{
			StandInStore.Save();
			return true;
		}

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

		public bool State => StandInStore.State.Achievements.TryGetValue(identifier, out DateTime? unlocked) && unlocked != null;

		public bool Trigger(bool apply = true)
		{
			if (!State)
				StandInStore.State.Achievements[identifier] = DateTime.UtcNow;
			return !apply || SteamUserStats.StoreStats();
		}
	}
}
