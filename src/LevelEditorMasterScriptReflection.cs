using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The level editor's local settings, saved to a file in the user's data folder.
/// </summary>
public class LevelEditorMasterScriptReflection : MonoBehaviour
{
	[Serializable]
	public class LocalSettings
	{
		public string fileName = "LevelEditorLocalSettings.json";

		public void Save()
		{
			File.WriteAllText(Path.Combine(Application.persistentDataPath, fileName), JsonUtility.ToJson(this));
		}
	}

	public LocalSettings localSettings;
}
