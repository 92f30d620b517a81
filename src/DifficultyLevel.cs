/// <summary>
/// Difficulties a block can be hidden on; None keeps it on every difficulty.
/// </summary>
public enum DifficultyLevel
{
	None,
	Easy,
	Normal,
	Hard
}
