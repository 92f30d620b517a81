using System.IO;
using UnityEngine;

/// <summary>
/// Reads level files from the Levels folder, and holds the workshop id of the level to download.
/// </summary>
public static class LevelLoader
{
	public static ulong idToDownload;

	public static string LevelsFolder
	{
		get { return Path.Combine(Application.persistentDataPath, "Levels"); }
	}

	/// <summary>
	/// The lines of the level file of that name; none when there is no such file.
	/// </summary>
	public static string[] GetLines(string levelName)
	{
		string path = Path.Combine(LevelsFolder, levelName + ".zeeplevel");
		return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
	}
}
