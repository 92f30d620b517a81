/// <summary>
/// Text helpers for level information.
/// </summary>
public static class LevelHelpers
{
	public static string ToLocalisedAuthor(string author)
	{
		return "by " + author;
	}
}
