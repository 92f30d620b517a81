using System;
using System.IO;
using System.Collections.Generic;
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
}
