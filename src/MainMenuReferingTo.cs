/// <summary>
/// Set while the game is on its way back to the main menu, so race effects stop updating.
/// </summary>
public static class MainMenuReferingTo
{
	public static bool ToMainMenu;
}
