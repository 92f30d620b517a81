/*
 * Drives whole races through the game's scenes with console lines: keys such as Return or D,
 * clicks on named buttons, and touches on named level objects, with Run and Frames.RunUntil moving
 * frames on. Each race test enters through StartFreeplay, which writes a freeplay level with any
 * extra block ids and waits for the built race. The tests check the countdown states, the race
 * timer on respawntimer, and the checkpoint, finish and death rules. They also cover retry, pause,
 * quitting to the menu or the editor, the changer and force blocks, and the best time kept in
 * WinCompare.instance.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Start;
using UnityEngine;
using Xunit;

// The race through start/'s race scene: from the main menu's freeplay to a level file of the Levels folder, driven
// with keys and the console's touch lines.
public class RaceTests : GameTest
{
    public RaceTests()
    {
        // A new high-score store for each test, so a best time left by an earlier test cannot
        // decide a later test's best-time checks.
        WinCompare.instance = new WinCompare.HighScores();
        // testMode is static, and the editor test expects it false after quitting, so each test
        // starts with it cleared.
        PlayerManager.testMode = false;
    }

    public override void Dispose()
    {
        // Only the first race test sets a user name; clearing it here keeps that name from
        // reaching the results of later tests.
        System.Environment.SetEnvironmentVariable("STEAM_USER_NAME", null);
        base.Dispose();
    }

    PlayerManager StartFreeplay(params int[] others)
    {
        // The level is written before the menu starts so that Freeplay loads it; others are extra
        // block ids added to the level.
        WriteFreeplayLevel(LevelLoader.LevelsFolder, others);
        StartToMainMenu();
        // Return, then a wait of 1.5 seconds, brings the main menu to the point where the Freeplay
        // button can be clicked.
        Line("Return");
        Run(1.5f);
        Line("click Freeplay");
        // Waits for the race scene and a level holding 4 children plus one per extra block, so
        // every object a test touches already exists; for example, two extra ids need 6 children.
        Assert.True(Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null && GameMaster.instance.levelScriptableObject.GetChildCount() == 4 + others.Length, 300));
        return Object.FindObjectOfType<New_ControlCar>().GetComponent<PlayerManager>();
    }

    /// <summary>
    /// Most tests call this first, because steering before Go is shown below to have no effect.
    /// </summary>
    static void WaitForGo() =>
        Assert.True(Frames.RunUntil(() => GameMaster.instance.statesScript.state == GameMaster.State.Go, 300));

    /// <summary>
    /// Both checkpoints are touched before the finish, because a finish only counts after every
    /// checkpoint, as the second test shows.
    /// </summary>
    static void Finish()
    {
        Line("touch Checkpoint(Clone)");
        Line("touch Checkpoint(Clone) 2");
        Line("touch Finish(Clone)");
    }

    [Fact]
    public void AFreeplayLevelCountsDownIsDrivenThroughItsCheckpointsToTheFinishAndTheResultsShowTheTimeKeptAsBest()
    {
        // Set before the race so that the results screen names this user as the winner.
        System.Environment.SetEnvironmentVariable("STEAM_USER_NAME", "Annika");
        PlayerManager player = StartFreeplay();
        Run(0.5f);
        // Half a second in, the countdown still holds Stop with a red light, and a steering key
        // leaves the angular velocity at zero.
        Assert.Equal(GameMaster.State.Stop, GameMaster.instance.statesScript.state);
        Assert.Contains("RedLight", HostConsole.Screen());
        Line("D");
        Assert.Equal(Vector3.zero, player.controlCar.rb.angularVelocity);

        WaitForGo();
        Assert.Contains("GreenLight", HostConsole.Screen());
        Line("D");
        Assert.True(player.controlCar.rb.angularVelocity.y > 0f);
        Run(1f);
        // what_tick shows the timer running after Go; the finish stops it, so the ticker read at
        // the finish is unchanged a second later.
        Assert.True(player.respawntimer.what_tick);
        Finish();

        float time = player.respawntimer.GetTicker();
        Assert.False(player.respawntimer.what_tick);
        Assert.True(player.reset.finished);
        Run(1f);
        Assert.Equal(time, player.respawntimer.GetTicker());
        string screen = HostConsole.Screen();
        Assert.Contains("Winner \"Annika\"", screen);
        // A first run is also the best, so Time1 and Best show the same formatted time; the three
        // split times match the two checkpoints and the finish touched.
        Assert.Contains("Time1 \"" + Appeaser.ConvertToRaceTime(time) + "\"", screen);
        Assert.Contains("Best \"Best " + Appeaser.ConvertToRaceTime(time) + "\"", screen);
        Assert.Equal(3, GameMaster.instance.results[0].split_times.Count);
        Assert.Equal(time, WinCompare.instance.soloTimeTrialHighScore);
    }

    [Fact]
    public void AFinishBeforeEveryCheckpointDoesNotEndTheRunButAfterThemItDoes()
    {
        PlayerManager player = StartFreeplay();
        WaitForGo();
        // After only the first checkpoint the finish is ignored: the timer keeps running and no
        // results appear.
        Line("touch Checkpoint(Clone)");
        Line("touch Finish(Clone)");
        Assert.True(player.respawntimer.what_tick);
        Assert.False(player.reset.finished);
        Assert.False(GameMaster.instance.resultsUI.gameObject.activeSelf);

        // Touching the same checkpoint again does not complete the set; only Checkpoint(Clone) 2
        // lets the finish end the run.
        Line("touch Checkpoint(Clone)");
        Line("touch Finish(Clone)");
        Assert.False(player.reset.finished);
        Line("touch Checkpoint(Clone) 2");
        Line("touch Finish(Clone)");
        Assert.True(player.reset.finished);
        Assert.True(GameMaster.instance.resultsUI.gameObject.activeSelf);
    }

    [Fact]
    public void AKillBlockEndsTheRunInDeathAndNoFinishCountsUntilAReset()
    {
        // Passing the kill block's id adds Kill(Clone) to the level.
        PlayerManager player = StartFreeplay(RaceScene.KillBlock);
        WaitForGo();
        Run(0.5f);
        Line("touch Kill(Clone)");
        // The ticker read at death must not move during the touches that follow.
        float time = player.respawntimer.GetTicker();
        string screen = HostConsole.Screen();
        Assert.Contains("Message \"YOU DIED\"", screen);
        Assert.Contains("KillMessage \"translation_pressRToContinue\"", screen);
        Assert.Equal(nameof(DamageCharacterScript.DeathReasonEnum.Gameplay_Death_KillBlock), DebugTextManager.instance.text_deathReason.translationKey);

        // While dead, checkpoints and the finish are ignored: nothing is recorded and no results
        // screen opens.
        Finish();
        Run(0.5f);
        Assert.Equal(time, player.respawntimer.GetTicker());
        Assert.Empty(GameMaster.instance.passedCheckpoints);
        Assert.Empty(GameMaster.instance.results);
        Assert.False(GameMaster.instance.resultsUI.gameObject.activeSelf);

        // R resets the run, and after the new countdown the same three touches finish it.
        Line("R");
        WaitForGo();
        Finish();
        Assert.True(player.reset.actuallyFinished);
        Assert.True(GameMaster.instance.resultsUI.gameObject.activeSelf);
    }

    [Fact]
    public void ARacesLoadingScreenCompletesItsAchievementsInThePlatformsStats()
    {
        StartFreeplay();
        // Each achievement name is searched with its quotes, so a longer name that contains it
        // cannot pass the check.
        string stats = File.ReadAllText(Path.Combine(dataPath, "steam-stand-in", "stats.json"));
        foreach (string achievement in new[] { "InsideTunnel", "SpectatorAvalon", "SpectatorSinkhole", "SpectatorYosemite", "SpectatorVancouver" })
        {
            Assert.Contains("\"" + achievement + "\"", stats);
        }
        Assert.DoesNotContain("LevelLoading", HostConsole.Screen());
    }

    [Fact]
    public void RetryPutsTheRunBackToTheStartAndAWorseTimeKeepsTheBest()
    {
        PlayerManager player = StartFreeplay();
        WaitForGo();
        Finish();
        float best = WinCompare.instance.soloTimeTrialHighScore;

        // Retry goes back to the countdown with the ticker at zero, no checkpoints passed and the
        // results hidden.
        Line("click Retry");
        Assert.Equal(GameMaster.State.Stop, GameMaster.instance.statesScript.state);
        Assert.Equal(0f, player.respawntimer.GetTicker());
        Assert.False(player.reset.finished);
        Assert.False(GameMaster.instance.resultsUI.gameObject.activeSelf);
        Assert.Empty(GameMaster.instance.passedCheckpoints);
        WaitForGo();
        // One extra second of racing makes this run slower than the first, so the stored best must
        // stay as it was.
        Run(1f);
        Finish();
        Assert.True(player.reset.finished);
        Assert.True(player.respawntimer.GetTicker() > best);
        Assert.Equal(best, WinCompare.instance.soloTimeTrialHighScore);
        Assert.Contains("Best \"Best " + Appeaser.ConvertToRaceTime(best) + "\"", HostConsole.Screen());
    }

    [Fact]
    public void PauseStopsTheRaceTimeResumeGoesOnAndQuitReturnsToTheMainMenu()
    {
        PlayerManager player = StartFreeplay();
        WaitForGo();
        Run(0.5f);
        // Escape pauses the race, and the ticker read here must not move through a second of
        // frames.
        Line("Escape");
        float paused = player.respawntimer.GetTicker();
        Assert.Contains("PauseMenu", HostConsole.Screen());
        Run(1f);
        Assert.Equal(paused, player.respawntimer.GetTicker());

        // A second Escape resumes the race, and the ticker grows again.
        Line("Escape");
        Run(1f);
        Assert.True(player.respawntimer.GetTicker() > paused);
        Assert.DoesNotContain("PauseMenu", HostConsole.Screen());

        Line("Escape");
        Line("click Quit");
        Assert.True(Frames.RunUntil(() => ActiveScene == "Main_Menu", 300));
        // Checks that the pause does not carry into the main menu after quitting.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ALevelTestedFromTheEditorIsRacedInTestModeAndQuittingReturnsToTheEditor()
    {
        StartToMainMenu();
        // The editor's part until its scene is built: the test button's LEV_TestMap with the editor's blocks.
        var editor = new GameObject("Editor");
        // The object is inactive so that the added editor components do not run their own
        // start-up; only TestMap is called.
        editor.SetActive(false);
        var testMap = editor.AddComponent<LEV_TestMap>();
        testMap.central = editor.AddComponent<LEV_LevelEditorCentral>();
        testMap.central.blocks = new List<BlockProperties>();
        testMap.GlobalLevel = RaceScene.GlobalLevel;
        testMap.TestMap();
        Assert.True(Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null, 300));
        Run(0.5f);
        Assert.IsType<GameMode_TestMode>(GameModeManager.GetGameMode());
        // In test mode the level's JSON must equal its LevelData lines joined by newlines.
        Assert.Equal(RaceScene.GlobalLevel.JSON, string.Join("\n", RaceScene.GlobalLevel.LevelData));

        Line("Escape");
        Line("click Quit");
        // Quitting a test race returns to the editor scene, with testMode and IsTestLevel both
        // cleared.
        Assert.True(Frames.RunUntil(() => ActiveScene == "006_LevelEditor", 300));
        Assert.False(PlayerManager.testMode);
        Assert.False(RaceScene.GlobalLevel.IsTestLevel);
    }

    // The soapbox's turn from one frame of steering right.
    static float SteerRight(New_ControlCar car)
    {
        // Zeroing first makes the returned y the turn of that one frame alone: a negative value
        // means inverted steering, and zero is what the wheels-off state gives.
        car.rb.angularVelocity = Vector3.zero;
        Line("D");
        return car.rb.angularVelocity.y;
    }

    [Fact]
    public void TheChangerBlocksSwitchTheControlsTheWheelsTheCameraAndTheStateUntilTheRunIsReset()
    {
        // Each changer block is added once, so every touch below names a single object.
        PlayerManager player = StartFreeplay(RaceBlocks.InvertSteeringBlock, RaceBlocks.InvertBrakingBlock, RaceBlocks.WheelsOffBlock,
            RaceBlocks.WheelsOnBlock, RaceBlocks.FirstPersonBlock, RaceBlocks.ThirdPersonBlock, RaceBlocks.StateBlock + 1, RaceBlocks.StateBlock + 3);
        New_ControlCar car = player.controlCar;
        WaitForGo();

        // Each pass through an inverter switches its inversion.
        Line("touch InvertSteering(Clone)");
        Assert.True(SteerRight(car) < 0f);
        Line("touch InvertSteering(Clone)");
        Assert.True(SteerRight(car) > 0f);
        // A forward speed of 10 is set so that the inverted braking can be seen to lower it.
        car.rb.velocity = new Vector3(0f, 0f, 10f);
        Line("touch InvertBraking(Clone)");
        Assert.True(car.rb.velocity.z < 10f);

        Line("touch WheelsOff(Clone)");
        Assert.Equal(0f, SteerRight(car));
        Line("touch WheelsOn(Clone)");
        Assert.True(SteerRight(car) > 0f);

        // The first-person block enables the bonnet camera and makes it player one's camera; the
        // third-person block hands cam3 back.
        Line("touch FirstPerson(Clone)");
        Assert.True(car.cameraManager.cam1_bonnet.enabled);
        Assert.False(car.cameraManager.cam3.enabled);
        Assert.Same(car.cameraManager.cam1_bonnet, PlayerManager.Instance.cameraPlayer1);
        Line("touch ThirdPerson(Clone)");
        Assert.Same(car.cameraManager.cam3, PlayerManager.Instance.cameraPlayer1);

        // Offroad: the wheels' offroad models and places and the offroad centre of gravity; the paraglider only in its state.
        SetWheelPosition wheel = car.setWheelPositions[0];
        Line("touch StateOffroad(Clone)");
        Assert.Equal(wheel.offroadLocalPosition, wheel.transform.localPosition);
        Assert.True(car.animateWheels[0].offroadWheelModel.gameObject.activeSelf);
        Assert.False(car.animateWheels[0].wheelModel.gameObject.activeSelf);
        Assert.Equal(car.setCOG.offroadCOG.localPosition, car.rb.centerOfMass);
        // Offroad keeps the paraglider disabled; the paraglider state puts the wheels back in
        // their default place and enables it.
        Assert.True(car.paraglider.isDisabled);
        Line("touch StateParaglider(Clone)");
        Assert.Equal(wheel.defaultLocalPositon, wheel.transform.localPosition);
        Assert.False(car.paraglider.isDisabled);

        Line("Escape");
        // A reset undoes every change: state 0, paraglider off, normal wheel models, and steering
        // no longer inverted.
        Line("click Reset");
        Assert.Equal(0, car.currentZeepkistState);
        Assert.True(car.paraglider.isDisabled);
        Assert.True(car.animateWheels[0].wheelModel.gameObject.activeSelf);
        car.rb.velocity = new Vector3(0f, 0f, 10f);
        WaitForGo();
        Assert.Equal(10f, car.rb.velocity.z);
        Assert.True(SteerRight(car) > 0f);
    }

    [Fact]
    public void BoostersFansAndSlowstersPushTheSoapboxTowardTheirSpeedAndTheTrasherWrecksIt()
    {
        PlayerManager player = StartFreeplay(RaceBlocks.BoosterBlock, RaceBlocks.FanBlock, RaceBlocks.SlowsterBlock, RaceBlocks.TrasherBlock);
        Rigidbody body = player.controlCar.rb;
        WaitForGo();

        // The booster speeds up along its forward below its max velocity (100 km/h), not above it.
        Line("touch Booster(Clone)");
        Assert.True(body.velocity.z > 0f);
        // 30 is 108 km/h at one unit per metre, which is above the booster's 100 km/h, so the
        // second touch leaves the speed as it is.
        body.velocity = new Vector3(0f, 0f, 30f);
        Line("touch Booster(Clone)");
        Assert.Equal(30f, body.velocity.z);
        Line("touch Fan(Clone)");
        // The fan pushes the soapbox upward.
        Assert.True(body.velocity.y > 0f);

        // The slowster slows above its top speed (50 km/h), not below it.
        body.velocity = new Vector3(0f, 0f, 20f);
        // 20 is 72 km/h, above the slowster's 50, so it slows; 10 is 36 km/h, below it, so it is
        // left alone.
        Line("touch Slowster(Clone)");
        Assert.True(body.velocity.z < 20f);
        body.velocity = new Vector3(0f, 0f, 10f);
        Line("touch Slowster(Clone)");
        Assert.Equal(10f, body.velocity.z);

        // The trasher marks the car dead and starts its poof particles.
        Line("touch Trasher(Clone)");
        Assert.True(player.controlCar.dead);
        Assert.True(Object.FindObjectOfType<Trasher>().poofParticles.isPlaying);
    }
}
