/// <summary>
/// Main menu state the online code reads and sets.
/// </summary>
public static class UI_MainMenu
{
	public static bool IsPlaying;
}
