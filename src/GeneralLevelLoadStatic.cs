/*
 * Static helpers for level files: hashing a level, recognising the v15 data prefix, writing the
 * encrypted index, picking the index file and reading only a level's metadata.
 * LoadLevelMetadataScriptableObject tries the compiled, JSON, CSV and binary formats in that
 * order, extracts the metadata text, decrypts it and parses it as v15LevelJSON. When no text is
 * found, it builds the object from empty JSON or from SteamManager's currentLevelUGC key-values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

public static class GeneralLevelLoadStatic
{
	/// <summary>
	/// Concatenates eight fields of moo in a fixed order with the identifiers of each block whose
	/// hasTime0 is set, in list order, then hashes the result. Reordering either part changes the
	/// hash.
	/// </summary>
	public static string HashLevel(v15LevelJSON zeepLevel, List<BlockProperties> allBlockPropertiesInThisLevel)
	{
		List<string> list = new List<string>();
		foreach (BlockProperties allBlockPropertiesInThisLevel2 in allBlockPropertiesInThisLevel)
		{
			if (allBlockPropertiesInThisLevel2.hasTime0)
			{
				list.Add(allBlockPropertiesInThisLevel2.blockIdentifier);
			}
		}
		string text = string.Concat(zeepLevel.moo.fo, zeepLevel.moo.f, zeepLevel.moo.c, zeepLevel.moo.g, zeepLevel.moo.n, zeepLevel.moo.t, zeepLevel.moo.av, zeepLevel.moo.bw, string.Join("", list.ToArray()));
		Debug.Log("Building the hash from " + text);
		return Functions.GenerateHexEncodedHash(text);
	}

	public static bool IsThisLevelDataStringV15(string allLevelData)
	{
		if (allLevelData.StartsWith("v15Up2") || allLevelData.StartsWith("v15Ups"))
		{
			return true;
		}
		return false;
	}

	public static void SaveLevelIndexHelper(FileInfo indexfile, v15LevelINDEX indexdata)
	{
		JsonSerializerSettings zeeplevelSettings = JSONSettings.GetZeeplevelSettings();
		string text = JsonConvert.SerializeObject(indexdata, zeeplevelSettings);
		text = Encryption.Encrypt(text);
		File.WriteAllText(indexfile.FullName, text);
	}

	public static FileInfo GetFullIndexNameFromFilePath(string fullFileName)
	{
		// Both candidates sit in the level folder. The .i5 file wins whenever it exists, and when
		// neither exists the .i5 path is returned.
		FileInfo fileInfo = new FileInfo(Path.Combine(BasePathHelper.GetLevelPath(), "DATA_Index.i5"));
		FileInfo fileInfo2 = new FileInfo(Path.Combine(BasePathHelper.GetLevelPath(), "DATA_Index.z5"));
		if (fileInfo.Exists && fileInfo2.Exists)
		{
			return fileInfo;
		}
		if (fileInfo.Exists)
		{
			return fileInfo;
		}
		if (fileInfo2.Exists)
		{
			return fileInfo2;
		}
		return fileInfo;
	}

	public static LevelScriptableObject ReadRawLevelDataForScriptableObject(string allData, bool isCSV, bool isFullV15, bool isIndexV15, string debugInfo)
	{
		return LevelSerializer.DeserializeLevel(new MemoryStream(allData.ToByteArray())).ToLEVScriptableObject();
	}

	public static LevelScriptableObject LoadLevelMetadataScriptableObject(FileInfo file)
	{
		if (LevelSerializer.IsCompiledLevel(file.FullName))
		{
			Level level = LevelSerializer.DeserializeLevel(file.FullName);
			// Content is dropped so the result carries metadata only.
			level.Content = null;
			return level.ToLEVScriptableObject();
		}
		string text = null;
		if (LevelSerializer.IsJsonZeeplevel(file.FullName))
		{
			text = File.ReadAllText(file.FullName);
		}
		else if (LevelSerializer.IsCsvZeeplevel(file.FullName))
		{
			string[] array = File.ReadAllText(file.FullName).Split('\n');
			// Only the first line of a CSV level is used, and only when LevelSerializer accepts it
			// as a metadata line.
			if (array.Length > 0 && LevelSerializer.IsMetadataLine(array[0]))
			{
				text = array[0];
			}
		}
		else if (LevelSerializer.IsBinaryZeeplevel(file.FullName))
		{
			byte[] array2 = File.ReadAllBytes(file.FullName);
			if (LevelSerializer.IsMetadataLine(array2))
			{
				// The first five bytes are dropped and the rest is decoded as UTF-8.
				text = array2.Skip(5).ToArray().ToStringUTF8();
			}
		}
		if (string.IsNullOrEmpty(text))
		{
			string jSON = "{}";
			if (SteamManager.Instance && SteamManager.Instance.currentLevelUGC != null && SteamManager.Instance.currentLevelUGC.FileName == file.FullName)
			{
				jSON = SteamManager.Instance.currentLevelUGC.GetKeyValues().ToDictionary()
					.FromJSON<v15DataJSON>()
					.ToJSON();
			}
			return StringExtensionMethods.FromJSON<v15LevelJSON>(jSON).ToLEVScriptableObject();
		}
		// Metadata from each format above is decrypted before parsing.
		text = Encryption.Decrypt(text);
		JsonSerializerSettings jsonSerializerSettings = JSONSettings.GetNoSelfReferencesNo();
		v15LevelJSON v15LevelJSON2 = JsonConvert.DeserializeObject<v15LevelJSON>(text, jsonSerializerSettings);
		return v15LevelJSON2.ToLEVScriptableObject();
	}
}
