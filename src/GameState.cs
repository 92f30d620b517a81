/// <summary>
/// Where the local player is in the race: still playing, or finished.
/// </summary>
public enum GameState
{
	Playing,
	Finished
}
