/// <summary>
/// How a race is played: one player, or several on one split screen.
/// </summary>
public enum MultiplayType
{
	Solo,
	SplitScreen
}
