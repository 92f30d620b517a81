using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// A level as the level serializer reads it: its facts and its content. Medal times are read from
/// the "authorTime = 30.0, goldTime = ..." text in the level name of its collection entry; a
/// missing medal follows the author time by the usual ratios (gold x1.1, silver x1.2, bronze
/// x1.35).
/// </summary>
[Serializable]
public class Level
{
	public LevelInfo LevelInfo { get; set; }

	public v15LevelJSON Content { get; set; }

	public Level()
	{
	}

	public Level(LevelInfo levelInfo)
	{
		LevelInfo = levelInfo;
	}

	public float GetLevelAuthorTime(List<LevelInfo> collection)
	{
		return GetTime(collection, "authorTime", 1f);
	}

	public float GetLevelGoldTime(List<LevelInfo> collection)
	{
		return GetTime(collection, "goldTime", 1.1f);
	}

	public float GetLevelSilverTime(List<LevelInfo> collection)
	{
		return GetTime(collection, "silverTime", 1.2f);
	}

	public float GetLevelBronzeTime(List<LevelInfo> collection)
	{
		return GetTime(collection, "bronzeTime", 1.35f);
	}

	private float GetTime(List<LevelInfo> collection, string key, float ratio)
	{
		LevelInfo entry = collection.FirstOrDefault(l => l.internalGameObjectName == LevelInfo.internalGameObjectName) ?? LevelInfo;
		string text = entry.level_name ?? "";
		Match match = Regex.Match(text, key + @"\s*=\s*([0-9.]+)");
		if (match.Success)
		{
			return float.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
		}
		Match author = Regex.Match(text, @"authorTime\s*=\s*([0-9.]+)");
		return author.Success ? float.Parse(author.Groups[1].Value, CultureInfo.InvariantCulture) * ratio : 0f;
	}

	/// <summary>
	/// A level asset from the content when there is one, named and keyed from the level facts.
	/// </summary>
	public LevelScriptableObject ToLEVScriptableObject()
	{
		LevelScriptableObject level = Content != null ? Content.ToLEVScriptableObject() : ScriptableObject.CreateInstance<LevelScriptableObject>();
		if (LevelInfo != null)
		{
			level.Name = LevelInfo.level_name;
			level.UID = LevelInfo.LevelUID;
		}
		return level;
	}
}
