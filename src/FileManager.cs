using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// File and asset helpers: the game's data folder, local level and replay files, level UIDs, and
/// the in-memory asset and loadout stores the car setup reads.
/// </summary>
public static class FileManager
{
	public static FileInfo recentSavedFile;

	public static string lastLevelPlayed;

	public static LevelScriptableObject savingLevelSpot;

	public static Transform grandparent;

	public static Dictionary<string, object> assets = new Dictionary<string, object>();

	public static Dictionary<string, LoadoutEntry> loadout = new Dictionary<string, LoadoutEntry>();

	/// <summary>
	/// One saved choice of the player's loadout: a colour value or a cosmetic id.
	/// </summary>
	[Serializable]
	public class LoadoutEntry
	{
		public float changeValue;
		public int ident;
	}

	/// <summary>
	/// The data folder, ending in a separator.
	/// </summary>
	public static string GetZeepkistPath()
	{
		return Application.persistentDataPath + "/";
	}

	public static IEnumerable<FileInfo> GetAllLocalLevels()
	{
		DirectoryInfo directory = new DirectoryInfo(GetZeepkistPath() + "LocalLevels");
		return directory.Exists ? directory.GetFiles() : new FileInfo[0];
	}

	/// <summary>
	/// The old-style replay files (.zeeprec) anywhere under the Replays folder.
	/// </summary>
	public static IEnumerable<FileInfo> GetAllReplayLocations()
	{
		DirectoryInfo directory = new DirectoryInfo(GetZeepkistPath() + "Replays");
		return directory.Exists ? directory.GetFiles("*.zeeprec", SearchOption.AllDirectories) : new FileInfo[0];
	}

	public static string UsefulRead(string path)
	{
		return File.ReadAllText(path);
	}

	public static string UsefulRead(string[] lines)
	{
		return string.Join("\n", lines);
	}

	/// <summary>
	/// Writes the lines joined by newlines, creating the folder and replacing any existing file.
	/// </summary>
	public static void UsefulCreate(string path, string[] lines)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
		File.WriteAllText(path, string.Join("\n", lines));
	}

	public static string RemoveIllegalCharacters(string name)
	{
		return string.Concat(name.Where(c => !Path.GetInvalidFileNameChars().Contains(c)));
	}

	/// <summary>
	/// A new level UID: 7 random capitals and digits.
	/// </summary>
	public static string CreateLevelUID()
	{
		const string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
		System.Random random = new System.Random();
		return new string(Enumerable.Range(0, 7).Select(_ => alphabet[random.Next(alphabet.Length)]).ToArray());
	}

	/// <summary>
	/// Records the level as the single player level being played.
	/// </summary>
	public static void GetSingleplayerLevel(LevelScriptableObject level)
	{
		savingLevelSpot = level;
		lastLevelPlayed = level != null ? level.LevelUID : null;
	}

	public static void AddAsset(string key, object asset)
	{
		assets[key] = asset;
	}

	/// <summary>
	/// The asset stored under key as text, or null.
	/// </summary>
	public static string GetAsset(string key)
	{
		return assets.TryGetValue(key, out object asset) ? asset as string : null;
	}

	/// <summary>
	/// A key that was never saved reads as a default entry.
	/// </summary>
	public static LoadoutEntry GetFromLoadout(string key)
	{
		return loadout.TryGetValue(key, out LoadoutEntry entry) ? entry : new LoadoutEntry();
	}

	/// <summary>
	/// Sets the material's alpha from a 0 to 50 value, the range of the wardrobe stats.
	/// </summary>
	public static void SetTransparency(float alpha, Material material)
	{
		Color color = material.color;
		color.a = alpha / 50f;
		material.color = color;
	}
}
