using System;
using System.IO;
using System.Linq;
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

    // From the main menu's level editor screen into the editor.
    protected static LEV_LevelEditorCentral StartToEditor()
    {
        StartToMainMenu();
        Line("LeftArrow");
        Run(1.5f);
        Line("click StartLevelEditor");
        Assert.True(Frames.RunUntil(() => ActiveScene == "006_LevelEditor", 600));
        Frames.Step();
        return UnityEngine.Object.FindObjectOfType<LEV_LevelEditorCentral>();
    }

    // A mouse line at the screen point of a world point, through the camera.
    protected static void MouseAt(Camera cam, Vector3 world, string buttons = "")
    {
        Vector3 local = Quaternion.Inverse(cam.transform.rotation) * (world - cam.transform.position);
        float tan = System.MathF.Tan(cam.fieldOfView * System.MathF.PI / 360f);
        float x = (local.x / (local.z * tan * Screen.width / Screen.height) + 1f) / 2f * Screen.width;
        float y = (local.y / (local.z * tan) + 1f) / 2f * Screen.height;
        Line(string.Format(System.Globalization.CultureInfo.InvariantCulture, "mouse {0} {1} {2}", x, y, buttons));
    }

    // A freeplay level file in the race's CSV lines, in the folder: a header, an empty line, then a row a block (its id
    // in the eighth field): the start, two checkpoints and the finish, then the other blocks given; returns its lines.
    protected static string[] WriteFreeplayLevel(string folder, params int[] others)
    {
        var lines = new System.Collections.Generic.List<string> { "Freeplay,Player", "" };
        foreach (int id in new[] { RaceScene.StartBlock, RaceScene.CheckpointBlock, RaceScene.CheckpointBlock, RaceScene.FinishBlock }.Concat(others))
        {
            string[] fields = Enumerable.Repeat("0", 49).ToArray();
            fields[7] = id.ToString();
            lines.Add(string.Join(",", fields));
        }
        Directory.CreateDirectory(folder);
        File.WriteAllLines(Path.Combine(folder, "Freeplay.zeeplevel"), lines);
        return lines.ToArray();
    }
}
