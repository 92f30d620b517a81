using System.Collections.Generic;

/// <summary>
/// Playlist indices of the levels not played yet, shared by the playlist menu.
/// </summary>
public static class LevelTracker
{
	public static List<int> unplayedLevelIDs;
}
