using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The adventure save file: per level id the prize won there, 0 while the level is not won.
/// </summary>
public class SaveStorage
{
    public Dictionary<string, int> adventureProgress = new Dictionary<string, int>();

    private static string FilePath => Path.Combine(Application.persistentDataPath, "SaveStorage.json");

    /// <summary>
    /// Reads the save file; a missing file gives an empty save.
    /// </summary>
    public static SaveStorage ReadFromFile()
    {
        if (!File.Exists(FilePath))
        {
            return new SaveStorage();
        }
        return JsonConvert.DeserializeObject<SaveStorage>(File.ReadAllText(FilePath)) ?? new SaveStorage();
    }
}
