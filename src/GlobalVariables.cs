using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game-wide state: the game version and the level open in the editor.
/// </summary>
public class GlobalVariables
{
	public static readonly GlobalVariables Instance = new GlobalVariables();

	public LevelData level = new LevelData();

	public static class GameMetadata
	{
		public static string GetGameVersion()
		{
			return Application.version;
		}

		/// <summary>
		/// Compares dotted versions part by part as numbers, a missing part counting as 0: -1 when
		/// a is older, 1 when newer, 0 when equal. "6.10" is newer than "6.2".
		/// </summary>
		public static int CompareVersions(string a, string b)
		{
			string[] partsA = a.Split('.');
			string[] partsB = b.Split('.');
			for (int i = 0; i < Math.Max(partsA.Length, partsB.Length); i++)
			{
				int.TryParse(i < partsA.Length ? partsA[i] : "0", out int numberA);
				int.TryParse(i < partsB.Length ? partsB[i] : "0", out int numberB);
				if (numberA != numberB)
				{
					return numberA < numberB ? -1 : 1;
				}
			}
			return 0;
		}
	}

	/// <summary>
	/// The level open in the editor: its names, author, UID and block lines.
	/// </summary>
	[Serializable]
	public class LevelData
	{
		public string name = "";
		public string fileName = "";
		public string title = "";
		public string UID = "";
		public LevelSettings settings = new LevelSettings();
		public List<string> blocks = new List<string>();
		public bool testMapIsInAutosaves;

		[Serializable]
		public class LevelSettings
		{
			public string author = "";
		}

		/// <summary>
		/// The v14 text: the level code (LEV_SaveLoad.ConvertToLevelCode) of the blocks, skybox and
		/// camera of the level open in the editor, under this level's metadata.
		/// </summary>
		public string GetSaveData_v14()
		{
			LEV_LevelEditorCentral central = UnityEngine.Object.FindObjectOfType<LEV_LevelEditorCentral>();
			return LEV_SaveLoad.ConvertToLevelCode(central.blocks, central.skybox, central.cam.transform);
		}

		public v15LevelJSON GetSaveData_v15()
		{
			v15LevelJSON json = new v15LevelJSON();
			json.levelName = name;
			json.authorName = settings.author;
			json.level_UID = UID;
			json.allBlocks = new List<string>(blocks);
			return json;
		}
	}
}
