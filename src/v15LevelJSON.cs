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

    /* EDITOR GROUND FLOOR */
    public int groundMaterial;
}
