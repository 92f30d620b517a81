/// <summary>
/// Settings of the current level mode that the comparers read.
/// </summary>
public static class LevelMode
{
	/// <summary>
	/// In cat bowling, the cats a racer must keep to stay in the race.
	/// </summary>
	public static int catsToNeedToLive;
}
