/// <summary>
/// Build settings of the game.
/// </summary>
public static class BG
{
	/// <summary>
	/// Beta builds write stage ids multiplied by 100 into level files.
	/// </summary>
	public static bool isBeta;
}
