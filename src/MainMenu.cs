/// <summary>
/// Whether the player is in the main menu, and the way back to it.
/// </summary>
public static class MainMenu
{
	public static bool isMainMenu;

	public static bool replaySelected;

	public static void MoveToMainMenu()
	{
		isMainMenu = true;
		Loader.Load(Loader.Scene.Main_Menu);
	}
}
