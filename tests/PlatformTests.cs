/*
 * Checks the platform layer, which is driven by environment variables. The constructor points the
 * persistent data path at a fresh temporary folder, sets a signed-in user and resets Frames.
 * Dispose resets Frames again, clears the user and offline settings and deletes the folder. Each
 * test starts a SteamManager on a new GameObject. One test reads the user back through
 * PlatformManager.MainPlatform. The other sets the offline switch and checks that LevelManager's
 * load still ends with a final progress of 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class PlatformTests : IDisposable
{
    /// <summary>
    /// A new GUID names the folder for each test instance, so saved data from one run cannot reach
    /// another, and Dispose deletes it.
    /// </summary>
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "platform-tests-" + Guid.NewGuid().ToString("N"));

    public PlatformTests()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        Environment.SetEnvironmentVariable("STEAM_USER_ID", "76561190000000042");
        Environment.SetEnvironmentVariable("STEAM_USER_NAME", "Tester");
        Frames.Reset();
    }

    public void Dispose()
    {
        Frames.Reset();
        foreach (string setting in new[] { "STEAM_USER_ID", "STEAM_USER_NAME", "STEAM_OFFLINE" }) Environment.SetEnvironmentVariable(setting, null);
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }

    static SteamManager StartSteam() => new GameObject("SteamManager").AddComponent<SteamManager>();

    [Fact]
    public void TheSteamManagerSignsInTheLocalUserThatTheGameReads()
    {
        Assert.True(StartSteam().ready);
        Assert.Equal(76561190000000042UL, PlatformManager.MainPlatform.Id);
        Assert.Equal("Tester", PlatformManager.MainPlatform.Username);
    }

    [Fact]
    public async Task WithoutThePlatformTheWorkshopLoadReportsItselfComplete()
    {
        Environment.SetEnvironmentVariable("STEAM_OFFLINE", "1");
        Assert.False(StartSteam().ready);
        // An empty workshop content folder makes the workshop load find no levels, which is why
        // the last report reads 0/0 at full progress.
        Directory.CreateDirectory(Path.Combine(dataPath, "CachedLevels/steamapps/workshop/content/STEAM_APP_ID"));
        var holder = new GameObject("LevelManager");
        holder.AddComponent<Singleton>();
        LevelManager levels = holder.AddComponent<LevelManager>();
        levels.AllAdventureLevels = ScriptableObject.CreateInstance<LevelCollectionScriptableObject>();
        var reports = new List<(float progress, string status)>();

        await levels.LoadAllLevels((progress, status) => reports.Add((progress, status)));

        Assert.Equal((1f, "Loading Workshop Levels (0/0)"), reports[reports.Count - 1]);
    }
}
