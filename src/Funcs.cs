/// <summary>
/// Small level checks for the level select menus.
/// </summary>
public static class Funcs
{
	/// <summary>
	/// Whether the level mixes modded content into a normal lobby. Levels carry no mod marking in
	/// this build, so none is.
	/// </summary>
	public static bool IsLevelMixedModded(LevelScriptableObject level)
	{
		return false;
	}
}
