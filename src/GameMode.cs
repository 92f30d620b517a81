/// <summary>
/// What the local player is doing: racing, or looking around in photo mode.
/// </summary>
public enum GameMode
{
	Race,
	PhotoMode
}
