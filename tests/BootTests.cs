/*
 * Runs the game's boot from the loading screen to the title scene. Each test gets a fresh
 * temporary folder: the constructor puts it in PERSISTENT_DATA_PATH and Dispose deletes it. The
 * constructor and Dispose both call Frames.Reset, and Dispose also clears the static
 * SceneManager.BuildScenes list. Parallel runs are turned off for the assembly, so no two tests
 * use that static state at once.
 */
using System;
using System.IO;
using Start;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests : IDisposable
{
    /// <summary>
    /// A Guid in "N" format is 32 hex digits with no hyphens, so each test instance gets its own
    /// folder name and cannot see another test's files.
    /// </summary>
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "boot-tests-" + Guid.NewGuid().ToString("N"));

    public BootTests()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        Frames.Reset();
    }

    public void Dispose()
    {
        Frames.Reset();
        SceneManager.BuildScenes.Clear();
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }

    [Fact]
    public void TheLoadingScreenShowsTheLoadersProgressUntilTheTitleSceneLoads()
    {
        GameLoader loader = Scenes.Start();
        Slider slider = loader.ProgressSlider;
        TMPro.TMP_Text status = loader.Status;

        // The loader reports after GameLoader's Update, which shows the report on the next frame.
        Assert.True(Frames.RunUntil(() => loader.progressSliderValue > 0f, 100));
        // Both values are taken before the step, so the asserts below compare against what was
        // reported, not against a later report.
        float reported = loader.progressSliderValue;
        string reportedStatus = loader.statusValue;
        Frames.Step();
        Assert.Equal(reported, slider.value);
        Assert.Equal(reportedStatus, status.text);
        Assert.StartsWith("Loading", status.text);

        // If the title scene is not active within 600 frames, RunUntil's false result fails the
        // assert.
        Assert.True(Frames.RunUntil(() => SceneManager.GetActiveScene().name == "TitleScreenStart2", 600));
        Assert.Equal(1f, slider.value);
        // This uses == and not Assert.Null because a destroyed Unity object compares equal to null
        // while the reference itself stays set.
        Assert.True(loader == null);
    }

    [Fact]
    public void TheFirstStartMakesTheUserFoldersAndMovesLooseBackupsAside()
    {
        // The folder holds a loose level.json, an older copy under BackupsPreV14c and a non-json
        // file, so a moved backup can be told from one left in place.
        Directory.CreateDirectory(Path.Combine(dataPath, "Backups", "BackupsPreV14c"));
        File.WriteAllText(Path.Combine(dataPath, "Backups", "level.json"), "new");
        File.WriteAllText(Path.Combine(dataPath, "Backups", "BackupsPreV14c", "level.json"), "old");
        File.WriteAllText(Path.Combine(dataPath, "Backups", "notes.txt"), "stays");

        GameLoader loader = Scenes.Start();
        loader.testBetterLoading = true;
        Assert.True(Frames.RunUntil(() => SceneManager.GetActiveScene().name == "TitleScreenStart2", 100));

        // The loose file has replaced the older copy of the same name, while notes.txt stays where
        // it was.
        Assert.Equal("new", File.ReadAllText(Path.Combine(dataPath, "Backups", "BackupsPreV14c", "level.json")));
        Assert.False(File.Exists(Path.Combine(dataPath, "Backups", "level.json")));
        Assert.True(File.Exists(Path.Combine(dataPath, "Backups", "notes.txt")));
        // The folder is passed as the assert message, so a failure names the missing folder.
        foreach (string folder in new[] { "Levels", "Autosaves", "UndoManager/Backups", "saves" })
        {
            Assert.True(Directory.Exists(Path.Combine(dataPath, folder)), folder);
        }
    }
}
