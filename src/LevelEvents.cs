/// <summary>
/// What kind of session the level is played in.
/// </summary>
public static class LevelEvents
{
	public static bool isInSinglePlayer;
}
