using System.IO;
using UnityEngine;

/// <summary>
/// Where a beta build keeps its files: a Beta folder beside the normal saved data. A beta build
/// counts as installed when that folder exists.
/// </summary>
public static class BetaFileLocations
{
    public static string folderPathRootLocal => Application.persistentDataPath + "/Beta/";

    public static bool IsBetaBuildInstalled()
    {
        return Directory.Exists(folderPathRootLocal);
    }
}
