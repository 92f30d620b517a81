using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// When this is serialized by field name, renaming a field stops older files from filling it.
/// </summary>
public class v15LevelJSON
{
    /* GENERAL INFORMATION */
    public string levelName;
    public string authorName;
    /// <summary>
    /// A ulong holds the full 64-bit Steam ID, and a double would round it.
    /// </summary>
    public ulong authorSteamID;
    public string level_UID;
    public bool isValidated;

    /* MEDALS AND COINS */
    public float authorTime;
    public float goldTime;
    public float silverTime;
    public float bronzeTime;

    /* BLOCK DATA */
    public List<string> allBlocks;

    /* EDITOR CAMERA */
    public Vector3 editorCam_Position;
    public Vector3 editorCam_EulerAngles;
    public Vector2 editorCam_RotationXY;

    /* EDITOR SKYBOX */
    public int skybox;
    /// <summary>
    /// The skybox editor's custom sky objects, as v15DataJSON reads them with the skybox.
    /// </summary>
    public string skyboxCustom;

    /* EDITOR GROUND FLOOR */
    public int groundMaterial;

    /* METADATA AND TIMING */
    public v15DataJSON moo;
    public bool LegacyTiming;

    /* KEYFRAMED BLOCKS */
    public KeyframablesJSON Keyframables;

    [System.Serializable]
    public class KeyframablesJSON
    {
        public KeyframableJSON[] Keyframables;
    }

    /// <summary>
    /// A level asset with this file's name, author, UID, validation and medal times; the whole
    /// JSON is kept as its v15 level data.
    /// </summary>
    public LevelScriptableObject ToLEVScriptableObject()
    {
        LevelScriptableObject level = ScriptableObject.CreateInstance<LevelScriptableObject>();
        level.Name = levelName;
        level.Author = authorName;
        level.UID = level_UID;
        level.IsValidated = isValidated;
        level.TimeAuthor = authorTime;
        level.TimeGold = goldTime;
        level.TimeSilver = silverTime;
        level.TimeBronze = bronzeTime;
        level.LevelDataV15 = Newtonsoft.Json.JsonConvert.SerializeObject(this);
        level.useLevelV15Data = true;
        return level;
    }
}
