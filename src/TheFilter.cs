/// <summary>
/// Filters text shown to players through the scene's achiever's word list.
/// </summary>
public static class TheFilter
{
	public static string Filter(string input, Steam_TheAchiever.FilterPurpose purpose)
	{
		if (Steam_TheAchiever.current == null)
		{
			return input;
		}
		return Steam_TheAchiever.current.GetFilteredString(purpose, input);
	}
}
