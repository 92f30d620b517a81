using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
public class DirectoryOrLevel
{
    public DirectoryOrLevel parent;
    /// <summary>
    /// SerializeReference stores entries as references, so null entries and shared nodes survive
    /// serialization.
    /// </summary>
    [SerializeReference]
    public List<DirectoryOrLevel> contents;

    public bool isLevel;
    public bool isOverzicht; // isDirectory
    public bool isLocalLevels;
    public bool isWorkshopOverzicht;

    public string UID; // Level UID
    public string URL; // Path
    public string dirName;
    public ulong workshopID;
    public ulong ownerID;

    /// <summary>
    /// Unity's own serializer does not store DateTime fields.
    /// </summary>
    public DateTime lastModified;

    public string splitID;
    public LevelScriptableObject newSingleContent;

    /// <summary>
    /// A new entry is an empty directory.
    /// </summary>
    public DirectoryOrLevel()
    {
        contents = new List<DirectoryOrLevel>();
    }

    /// <summary>
    /// An entry for a single level, dated by the level file; it holds no entries.
    /// </summary>
    public DirectoryOrLevel(LevelScriptableObject level)
    {
        contents = new List<DirectoryOrLevel>();
        isLevel = true;
        newSingleContent = level;
        lastModified = level.fileLastEdited;
    }

    // The properties below are other names for the fields above; JsonIgnore keeps them (and the
    // self reference in linkedObject) out of the cached list file.
    [JsonIgnore]
    public List<DirectoryOrLevel> content { get => contents; set => contents = value; }

    [JsonIgnore]
    public List<DirectoryOrLevel> levelList => contents;

    [JsonIgnore]
    public string directoryName { get => dirName; set => dirName = value; }

    [JsonIgnore]
    public string type => isLevel ? "content" : "directory";

    [JsonIgnore]
    public DateTime Date => lastModified;

    [JsonIgnore]
    public DirectoryOrLevel parentDirectory => parent;

    [JsonIgnore]
    public DirectoryOrLevel linkedObject => this;

    [JsonIgnore]
    public LevelScriptableObject theLevel => newSingleContent;

    [JsonIgnore]
    public LevelScriptableObject theZeeplevel => newSingleContent;

    /// <summary>
    /// Number of entries in this directory.
    /// </summary>
    [JsonIgnore]
    public int directoryCounterThing => contents == null ? 0 : contents.Count;

    /// <summary>
    /// 0 at the root, one more for every parent above.
    /// </summary>
    [JsonIgnore]
    public int theDepth => parent == null ? 0 : parent.theDepth + 1;

    public bool HasParent()
    {
        return parent != null;
    }

    public static implicit operator bool(DirectoryOrLevel entry)
    {
        return entry != null;
    }
}
