/// <summary>
/// Holds the game mode of the race being played.
/// </summary>
public static class GameModeManager
{
	public static GameModeBase current;

	public static GameModeBase GetGameMode()
	{
		return current;
	}

	public static bool IsAdventure()
	{
		return current is GameMode_Solo_Avontuur_Regular;
	}
}
