using System.Collections.Generic;

/// <summary>
/// Cheat switches and the names of players known to use cheats; their times are not saved.
/// </summary>
public static class CheatBox
{
	public static List<string> addCheats = new List<string>();

	public static bool enableUnlock;

	public static bool loadStealPerspective;
}
