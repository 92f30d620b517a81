using UnityEngine;

/// <summary>
/// Version texts: the game version and a short hash that tells builds apart.
/// </summary>
public static class VersionHash
{
    public static string GetGameVersionString()
    {
        return Application.version;
    }

    /// <summary>
    /// The first eight hex digits of the id the compiler gave this build of the game's code.
    /// </summary>
    public static string GetBuildVersionHash()
    {
        return typeof(VersionHash).Assembly.ManifestModule.ModuleVersionId.ToString("N").Substring(0, 8);
    }
}
