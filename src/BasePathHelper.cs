using System.IO;

/// <summary>
/// Where the game's level files live: the Levels folder under the data path.
/// </summary>
public static class BasePathHelper
{
	public static string GetLevelPath()
	{
		return Path.Combine(DataContainer.path, "Levels");
	}
}
