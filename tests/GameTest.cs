using System;
using System.IO;
using Rewired;
using Start;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// A new program start for each test: its own data folder, and the engine and input stand-ins reset. The scenes
// are built by start/'s scene files, and the player's lines go through the host's console.
public abstract class GameTest : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        Restart();
    }

    public virtual void Dispose()
    {
        Restart();
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }

    // The program ends and starts again over the same data folder.
    protected static void Restart()
    {
        ReInput.Reset();
        Frames.Reset();
        SceneManager.BuildScenes.Clear();
    }

    protected static string ActiveScene => SceneManager.GetActiveScene().name;

    protected static void Run(float seconds) => Frames.Run(Mathf.CeilToInt(seconds / Time.fixedDeltaTime));

    protected static void Line(string line) => Assert.True(HostConsole.Run(line), line);

    // From the start through the loading screen and a key on the title (a second key skips the intro) to the main
    // menu.
    protected static MainMenuUI StartToMainMenu()
    {
        Scenes.Start();
        Assert.True(Frames.RunUntil(() => ActiveScene == "TitleScreenStart2", 600));
        Line("Space");
        Line("Space");
        Assert.True(Frames.RunUntil(() => ActiveScene == "Main_Menu", 600));
        Frames.Step();
        return UnityEngine.Object.FindObjectOfType<MainMenuUI>();
    }
}
