using System;

/// <summary>
/// Tells the game scene when the level data of an online race has arrived or failed to arrive.
/// </summary>
public static class OnlineMaster
{
	public static event Action onLevelDataFail;

	/// <summary>
	/// Level name, level lines and adventure UID.
	/// </summary>
	public static event Action<string, string[], string> onLevelDataReceived;
}
