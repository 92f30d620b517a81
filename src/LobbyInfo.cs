using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// State of the lobby the client is in: its message line, round timer, leaderboard and shuffled
/// playlist order.
/// </summary>
public static class LobbyInfo
{
	/// <summary>
	/// The lobby message line; CheckStringInBounds cuts it to MaxLength characters.
	/// </summary>
	public class LobbyMessage
	{
		public const int MaxLength = 128;

		public string text = "";
		public Color color = Color.white;

		public void CheckStringInBounds()
		{
			if (text != null && text.Length > MaxLength)
				text = text.Substring(0, MaxLength);
		}
	}

	public static bool requestedLobby;
	public static ZeepkistClient.Leaderboard leaderboard = new ZeepkistClient.Leaderboard();
	public static LobbyMessage lobbyMessage = new LobbyMessage();

	/// <summary>
	/// Seconds left on the round timer, and the whole seconds shown of it.
	/// </summary>
	public static float LobbyCountdown;
	public static int LobbyTimerCount;
	public static bool TimerActive;

	/// <summary>
	/// The race time the round is measured against: rounds times the level's author time, or the
	/// time an extension set.
	/// </summary>
	public static float TimerTime;

	/// <summary>
	/// amongTheSystem: the playlist plays in shuffled order; amongTheStars marks, per level, the
	/// ones still in that order; randomizedIndex is the level the shuffle landed on.
	/// </summary>
	public static bool amongTheSystem;
	public static List<bool> amongTheStars = new List<bool>();
	public static int randomizedIndex;

	public static string CreateMessage(int seconds)
	{
		return "Time left: " + seconds / 60 + ":" + (seconds % 60).ToString("00");
	}

	public static void SetLobbyTimerCount()
	{
		LobbyTimerCount = Mathf.CeilToInt(LobbyCountdown);
	}

	public static void StartTimer(int rounds, float authorTime)
	{
		TimerActive = true;
		TimerTime = rounds * authorTime;
	}

	public static void Extend(float timerLeft, float timeLeft)
	{
		TimerActive = true;
		LobbyCountdown = timerLeft;
		TimerTime = timeLeft;
		SetLobbyTimerCount();
	}

	public static void StopTimer()
	{
		TimerActive = false;
	}
}
