/// <summary>
/// Whether the race is a test drive of the level being edited.
/// </summary>
public static class LevelEditorPlus
{
	public static bool IsInLevelEditorPlus()
	{
		return PlayerManager.testMode;
	}
}
