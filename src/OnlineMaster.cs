using System;
using ZeepkistClient;

/// <summary>
/// Tells the game scene when the level data of an online race has arrived or failed to arrive; the events hand on to
/// ZeepkistNetwork's own.
/// </summary>
public static class OnlineMaster
{
	public static event Action onLevelDataFail
	{
		add { ZeepkistNetwork.LevelDataFailed += value; }
		remove { ZeepkistNetwork.LevelDataFailed -= value; }
	}

	/// <summary>
	/// Level name, level lines and adventure UID.
	/// </summary>
	public static event Action<string, string[], string> onLevelDataReceived
	{
		add { ZeepkistNetwork.LevelDataReceived += value; }
		remove { ZeepkistNetwork.LevelDataReceived -= value; }
	}
}
