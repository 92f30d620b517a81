using System;
using System.IO;
using Steamworks;
using Steamworks.Data;
using TMPro;
using UnityEngine;

/// <summary>
/// The solo race's helpers after a time trial: the medal logic that shows the best time on the
/// leaderboard panel, the session that sends times to the level's leaderboard, and the store of
/// the local best-time ghost that can be stolen.
/// </summary>
public class GOD : MonoBehaviour
{
	[Serializable]
	public class MedalLogic
	{
		public TMP_Text leaderboardScore;

		public void SetScoreToLeaderboardUI()
		{
			if (leaderboardScore)
			{
				leaderboardScore.text = Appeaser.ConvertToRaceTime(WinCompare.instance.soloTimeTrialHighScore);
			}
		}
	}

	[Serializable]
	public class SessionManager
	{
		public string leaderboardName;

		/// <summary>
		/// Submits the time in milliseconds; the board keeps the lowest.
		/// </summary>
		public async void SendTimeToLeaderboards(float time)
		{
			Leaderboard? board = await SteamUserStats.FindOrCreateLeaderboardAsync(leaderboardName, LeaderboardSort.Ascending, LeaderboardDisplay.TimeMilliSeconds);
			if (board.HasValue)
			{
				await board.Value.SubmitScoreAsync(Mathf.RoundToInt(time * 1000f));
			}
		}
	}

	[Serializable]
	public class StealableSave
	{
		/// <summary>
		/// The ghost file of the local best time, under the persistent data folder.
		/// </summary>
		public string bestTimeGhostFile;

		public string stealableGhost;

		public void LoadLocalPCBestTimeGhostIntoStealable()
		{
			string path = Path.Combine(Application.persistentDataPath, bestTimeGhostFile ?? "");
			stealableGhost = File.Exists(path) ? File.ReadAllText(path) : null;
		}
	}

	public static GOD instance;

	public MedalLogic medalLogic = new MedalLogic();

	public SessionManager sessionManager = new SessionManager();

	public StealableSave save_stealable = new StealableSave();

	public void Awake()
	{
		instance = this;
	}
}
