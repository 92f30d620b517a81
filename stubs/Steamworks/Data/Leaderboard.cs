// Stand-in for Facepunch.Steamworks' Leaderboard and its entries: one local entry, the user's best score.
using System.Threading.Tasks;

namespace Steamworks.Data
{
	public struct Leaderboard
	{
		readonly string name;

		internal Leaderboard(string name)
		{
			this.name = name;
		}

		LeaderboardRecord Record => StandInStore.State.Leaderboards[name];

		public Task<LeaderboardUpdate?> SubmitScoreAsync(int score, int[] details = null)
		{
			LeaderboardRecord record = Record;
			int? old = record.Score;
			bool changed = old == null || (record.Sort == LeaderboardSort.Ascending ? score < old : score > old);
			if (changed)
			{
				record.Score = score;
				record.Details = details ?? new int[0];
				StandInStore.Save();
			}
			// Ranks are fixed here (new 1, old 0 or 1), unlike Steam, which reports the entry's
			// place among all users.
			return Task.FromResult<LeaderboardUpdate?>(new LeaderboardUpdate { Score = score, Changed = changed, OldGlobalRank = old == null ? 0 : 1, NewGlobalRank = 1 });
		}

	}

	public struct LeaderboardUpdate
	{
		public int Score;
		public bool Changed;
		public int NewGlobalRank;
		public int OldGlobalRank;
	}

	public enum LeaderboardSort
	{
		None = 0,
		Ascending = 1,
		Descending = 2
	}

	public enum LeaderboardDisplay
	{
		None = 0,
		Numeric = 1,
		TimeSeconds = 2,
		TimeMilliSeconds = 3
	}
}
