/*
 * Drives freeplay races from the console host with key, click and timed-frame lines, then checks
 * what each race leaves on disk and on screen. StartFreeplay waits for the race to reach Go. The
 * tests then either move the soapbox by hand, touch the checkpoints and finish, and read the saved
 * replay back, or plant a best run first with WriteReplay so that a ghost is spawned. The
 * photo-mode tests enter through the pause menu and measure the flying camera's position frame by
 * frame against the input.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Start;
using UnityEngine;
using Xunit;

// Replays, the ghost, photo mode, the flying camera and screenshots, through start/'s race scene: freeplay races the
// level file of the Levels folder, its best run is kept under <data>/Replays/Json.
public class ReplayCameraTests : GameTest
{
    public ReplayCameraTests()
    {
        // These statics persist across tests in the process, so each test starts with a fresh
        // high-score holder and test mode off.
        WinCompare.instance = new WinCompare.HighScores();
        PlayerManager.testMode = false;
    }

    /// <summary>
    /// Maps a level UID to its kept run, for example "GLOBAL1" to Replays/Json/GLOBAL1.json under
    /// dataPath.
    /// </summary>
    string ReplayFile(string levelUID) => Path.Combine(dataPath, "Replays", "Json", levelUID + ".json");

    PlayerManager StartFreeplay(bool boot = true)
    {
        // With boot false the caller has already reached the main menu, for example after Restart
        // or after registering extra levels, so the level file is not written again.
        if (boot)
        {
            WriteFreeplayLevel(LevelLoader.LevelsFolder);
            StartToMainMenu();
        }
        Line("Return");
        Run(1.5f);
        Line("click Freeplay");
        // Waits up to 300 frames for the race scene with all four children of the freeplay level
        // built, so a half-loaded level is never raced.
        Assert.True(Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null && GameMaster.instance.levelScriptableObject.GetChildCount() == 4, 300));
        PlayerManager player = Object.FindObjectOfType<New_ControlCar>().GetComponent<PlayerManager>();
        // The race clock that RunTo reads is only used once this Go state is reached.
        Assert.True(Frames.RunUntil(() => GameMaster.instance.statesScript.state == GameMaster.State.Go, 300));
        return player;
    }

    /// <summary>
    /// Passes both checkpoints and then the finish; the first test shows that this ends the run and
    /// writes its replay.
    /// </summary>
    static void Finish()
    {
        Line("touch Checkpoint(Clone)");
        Line("touch Checkpoint(Clone) 2");
        Line("touch Finish(Clone)");
    }

    /// <summary>
    /// Positions count as equal within 0.001 units, and both vectors go into the failure message.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);

    // Runs frames until the race clock passes the time.
    static void RunTo(PlayerManager player, float time) =>
        Assert.True(Frames.RunUntil(() => player.respawntimer.GetTicker() >= time, 500));

    // A kept best run of the freeplay level with the soapbox standing still at the given place.
    void WriteReplay(Vector3 at)
    {
        var snapshots = new List<BadSnapshot>();
        // The 100 snapshots, 0.02 s apart, cover 0.02 to 2.0 s, which matches the stored Time of 2
        // s.
        for (int i = 1; i <= 100; i++) snapshots.Add(new BadSnapshot { position = at, currentTime = i * 0.02 });
        // The LevelUID must match the freeplay level for the race to spawn this run as its ghost.
        var replay = new ReplayManager.ReplayInfo { LevelUID = "GLOBAL1", Time = 2f, Splits = new List<float>(), ghost = new BadReplay { listOfSnapshots = snapshots } };
        // The Json folder may not exist before any race has finished, so it is created before
        // writing.
        Directory.CreateDirectory(Path.GetDirectoryName(ReplayFile("GLOBAL1")));
        File.WriteAllText(ReplayFile("GLOBAL1"), JsonConvert.SerializeObject(replay));
    }

    FlyingCameraScript EnterPhotoMode()
    {
        Line("Escape");
        Line("click PhotoMode");
        // Checks that the switch to photo mode happened before the camera is looked up.
        Assert.Contains("PhotoModeUI", HostConsole.Screen());
        return Object.FindObjectOfType<FlyingCameraScript>();
    }

    [Fact]
    public void AFinishedRunIsSavedAsAReplayAndTheNextRaceOfTheLevelShowsItsGhostWhereAndWhenTheRunWas()
    {
        PlayerManager player = StartFreeplay();
        Vector3 start = player.controlCar.transform.position;
        // The host moves the soapbox as its physics would: it stands, then moves on and turns.
        RunTo(player, 0.5f);
        // Each position is held over a span of the clock: the start until 0.5 s, (5,0,0) until 1
        // s, then (10,2,0) turned 90° until the finish.
        player.controlCar.transform.position = new Vector3(5f, 0f, 0f);
        RunTo(player, 1f);
        player.controlCar.transform.SetPositionAndRotation(new Vector3(10f, 2f, 0f), Quaternion.Euler(0f, 90f, 0f));
        RunTo(player, 1.5f);
        Finish();
        // Read right after the finish, this is the run time the replay must keep.
        float time = player.respawntimer.GetTicker();
        Assert.True(File.Exists(ReplayFile("GLOBAL1")));

        Restart();
        StartToMainMenu();
        // After Restart the ghost can only come from the replay file written above.
        player = StartFreeplay(false);
        Assert.Equal(time, ReplayManager.Instance.GetReplay("GLOBAL1").Time);
        Transform ghost = GameObject.Find("Ghost").transform;
        Near(start, ghost.position);
        // 0.75 s and 1.25 s fall mid-span, so the ghost should show that span's held position and
        // not a value at a span boundary.
        RunTo(player, 0.75f);
        Near(new Vector3(5f, 0f, 0f), ghost.position);
        RunTo(player, 1.25f);
        Near(new Vector3(10f, 2f, 0f), ghost.position);
        Assert.Equal(90f, ghost.eulerAngles.y, 3);

        // A slower run keeps the best one.
        RunTo(player, time + 0.5f);
        // Finishing at time + 0.5 is slower, so the file on disk must still hold the first time.
        Finish();
        Assert.Equal(time, JsonConvert.DeserializeObject<ReplayManager.ReplayInfo>(File.ReadAllText(ReplayFile("GLOBAL1"))).Time);
    }

    [Fact]
    public void TheGhostFadesNearTheSoapboxAndIsWholeAgainFarFromIt()
    {
        WriteReplay(Vector3.zero);
        PlayerManager player = StartFreeplay();
        MeshRenderer torso = GameObject.Find("Ghost").GetComponentInChildren<MeshRenderer>();
        // The ghost stands at the origin, so 10 units away counts as near and 30 as far; each 0.1
        // s run lets the fade update.
        player.controlCar.transform.position = new Vector3(10f, 0f, 0f);
        Run(0.1f);
        Assert.True(torso.material.color.a < 0.5f);
        player.controlCar.transform.position = new Vector3(30f, 0f, 0f);
        Run(0.1f);
        Assert.Equal(1f, torso.material.color.a);
    }

    [Fact]
    public void OldReplaysAreConvertedTheFirstTimeAndADamagedReplayIsSkipped()
    {
        Directory.CreateDirectory(Path.Combine(dataPath, "Replays"));
        // An old .zeeprec file in the Replays root gives its UID as a workshop ID, 123456, and its
        // time as 42.5.
        File.WriteAllText(Path.Combine(dataPath, "Replays", "old.zeeprec"), "{\"UID\":\"123456\",\"time\":42.5}");
        File.WriteAllText(Path.Combine(dataPath, "Replays", "damaged.zeeprec"), "");
        WriteFreeplayLevel(LevelLoader.LevelsFolder);
        StartToMainMenu();
        var level = ScriptableObject.CreateInstance<LevelScriptableObject>();
        level.UID = "WORKSH1";
        level.WorkshopID = 123456;
        // Registers a level with workshop ID 123456, so the conversion can name its Json file
        // after the UID WORKSH1.
        LevelManager.Instance.LevelDictionary.Add(level.UID, level);
        StartFreeplay(false);
        Assert.Equal(42.5f, JsonConvert.DeserializeObject<ReplayManager.ReplayInfo>(File.ReadAllText(ReplayFile("WORKSH1"))).Time);

        // An empty Json replay is damaged; the reload must skip it rather than fail.
        File.WriteAllText(ReplayFile("DAMAGED"), "");
        Restart();
        StartToMainMenu();
        StartFreeplay(false);
        Assert.Equal(42.5f, ReplayManager.Instance.GetReplay("WORKSH1").Time);
        Assert.Null(ReplayManager.Instance.GetReplay("DAMAGED"));
        // Neither replay belongs to the freeplay level, so no ghost is spawned.
        Assert.Null(GameObject.Find("Ghost"));
    }

    [Fact]
    public void InPhotoModeTheFlyingCameraFollowsTheGhostMovesByTheInputTimesItsSpeedAtMostAUnitAFrameAndSwitchesMode()
    {
        // The ghost stands 30 units along z, away from the camera, so the jump after C is visible.
        WriteReplay(new Vector3(0f, 0f, 30f));
        StartFreeplay();
        FlyingCameraScript flying = EnterPhotoMode();
        Run(0.1f);
        Assert.Equal("Ghost", flying.currentZeepkist.name);
        Transform camera = flying.theCamera.transform;

        Vector3 before = camera.localPosition;
        Line("D");
        // One frame of D moves local x by speed × frame time = 20 × 0.02 = 0.4.
        Near(before + new Vector3(20f * 0.02f, 0f, 0f), camera.localPosition);
        Line("A W");
        // A cancels the earlier 0.4 on x while W raises y by 0.4.
        Near(before + new Vector3(0f, 0.4f, 0f), camera.localPosition);
        flying.moveSpeed = 100f;
        Line("W");
        // At speed 100 one frame would move 2 units, but the step is capped at 1, so y goes from
        // 0.4 to 1.4.
        Near(before + new Vector3(0f, 1.4f, 0f), camera.localPosition);

        Line("C");
        Assert.Equal(1, flying.currentCameraState);
        // Camera state 1 places the camera at the followed ghost.
        Near(new Vector3(0f, 0f, 30f), camera.position);
    }

    [Fact]
    public void OnAFirstRaceThePhotoCameraFollowsTheSoapboxMovesAndItsLabelsShowTheTargetAndTheFOV()
    {
        PlayerManager player = StartFreeplay();
        FlyingCameraScript flying = EnterPhotoMode();
        Run(0.1f);
        // With no replay there is no ghost, so the camera has no target and stays with the
        // player's soapbox.
        Assert.Null(flying.currentZeepkist);
        Transform camera = flying.theCamera.transform;
        Vector3 before = camera.localPosition;
        Line("D");
        Near(before + new Vector3(20f * 0.02f, 0f, 0f), camera.localPosition);
        // The target label names the local player, and the FOV label shows its default of 70.
        Assert.Contains("Target \"|| Local\"", HostConsole.Screen());
        Assert.Contains("FOV \"70\"", HostConsole.Screen());

        // The target view stands at the soapbox, wide while it stands still.
        Line("C");
        Near(player.transform.position, camera.position);
        // In target view the label shows the widened value of 107.
        Assert.Contains("FOV \"107\"", HostConsole.Screen());
    }

    [Fact]
    public void LeavingPhotoModeWithTheLeaderboardHiddenSavesAScreenshot()
    {
        WriteReplay(Vector3.zero);
        StartFreeplay();
        EnterPhotoMode();
        string folder = Path.Combine(dataPath, "Screenshots");
        Line("Mouse0");
        // While the leaderboard is shown, a click saves nothing and photo mode stays open.
        Assert.False(Directory.Exists(folder));
        Assert.Contains("PhotoModeUI", HostConsole.Screen());

        // Tab hides the leaderboard; the next click writes exactly one PNG and leaves photo mode.
        Line("Tab");
        Line("Mouse0");
        string[] shots = Directory.GetFiles(folder, "*.png");
        Assert.Single(shots);
        // The file is checked by the first four bytes of the PNG signature, because its name is
        // not fixed.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(shots[0])[..4]);
        Assert.DoesNotContain("PhotoModeUI", HostConsole.Screen());
    }
}
