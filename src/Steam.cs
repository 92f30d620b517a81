using Steamworks;

/// <summary>
/// Short calls to the platform: rich presence and achievements.
/// </summary>
public static class Steam
{
	public static void SetRichPresence(string key, string value)
	{
		SteamFriends.SetRichPresence(key, value);
	}

	public static void CompleteAchievement(Achievement achievement)
	{
		new Steamworks.Achievement(achievement.ToString()).Trigger();
	}
}
