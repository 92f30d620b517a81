/*
 * Drives the game end to end through its adventure map and checks what a race there leaves behind.
 * Each test starts the game, walks from the main menu into the map, races a level by waiting a
 * chosen number of seconds and then touching its triggers, and goes back to the map through the
 * results and the pause menu. It then reads three things: the map's screen text, the
 * ProgressionManager's state and the progression JSON file. Restart and a second walk to the map
 * check what is read back from that file. Some tests write the file before start-up to see how an
 * older, cleared or broken progression is handled.
 */
using System.IO;
using Start;
using UnityEngine;
using ZeepkistNetworking;
using Xunit;

// The adventure through start/'s map scene: from the main menu's Play > Adventure to the map, into its first level
// (Meadow: author 3 s, gold 5, silver 8, bronze 12; finishing unlocks the Gold colour, bronze the Monocle, gold the
// Pumpkin hat and the level Quarry, author the Offroad wheel), raced in the race scene and back to the map.
public class AdventureTests : GameTest
{
    public AdventureTests()
    {
        // xUnit builds a new instance for each fact, so every test replaces this static with a
        // fresh HighScores object instead of the previous test's.
        WinCompare.instance = new WinCompare.HighScores();
        PlayerManager.testMode = false;
    }

    /// <summary>
    /// The tests assert on this file's text and write it before start-up, so it must be the file
    /// the game saves its progression to.
    /// </summary>
    string ProgressionFile => Path.Combine(dataPath, "DataZProgressionEditor.json");

    static ProgressionManager Progression => ProgressionManager.Instance;

    static void StartToMap()
    {
        StartToMainMenu();
        // Return leaves the title screen; the 1.5 s lets the main menu come up before its
        // Adventure button is clicked.
        Line("Return");
        Run(1.5f);
        Line("click Adventure");
        // Up to 300 frames for the scene switch; one more step follows so the map has run a frame
        // before callers read the screen.
        Assert.True(Frames.RunUntil(() => ActiveScene == AdventureScene.Name, 300));
        Frames.Step();
    }

    // Key lines walk the figure until the level's card shows: the level is in reach.
    static void WalkTo(string level, string key)
    {
        // At most 200 key lines; the assert that follows gives a clear failure if the card never
        // showed.
        for (int i = 0; i < 200 && !HostConsole.Screen().Contains("LevelName \"" + level + "\""); i++) Line(key);
        Assert.Contains("LevelName \"" + level + "\"", HostConsole.Screen());
    }

    // Accept at a level in reach enters it; once the race goes, after the given seconds the soapbox passes the
    // triggers.
    static void Race(float seconds, params string[] triggers)
    {
        Line("Return");
        // The null check comes first because the condition is polled while the race scene is still
        // loading and GameMaster may not exist yet.
        Assert.True(Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null && GameMaster.instance.statesScript.state == GameMaster.State.Go, 600));
        Run(seconds);
        // Triggers are touched in the given order, so the checkpoint must come before the finish
        // for the finish to count.
        foreach (string trigger in triggers) Line("touch " + trigger);
    }

    // The first level, in reach at the start: its checkpoint, then the finish.
    static void RaceMeadow(float seconds) => Race(seconds, "Checkpoint(Clone)", "Finish(Clone)");

    // From the results the pause menu's quit goes back to the map.
    static void BackToMap()
    {
        Line("click Continue");
        // The half second lets the view after Continue settle before Escape opens the pause menu.
        Run(0.5f);
        Line("Escape");
        Line("click Quit");
        Assert.True(Frames.RunUntil(() => ActiveScene == AdventureScene.Name, 300));
        Frames.Step();
    }

    [Fact]
    public void AnAdventureLevelFinishedUnderAMedalTimeKeepsTheMedalAndBestTimeUnlocksWhatItNamesAndIsLoadedBackAfterARestart()
    {
        StartToMap();
        Assert.Contains("LevelName \"Meadow\"", HostConsole.Screen());
        // At 4 s the time falls between author 3 and gold 5, so the medal is Gold: finishing gives
        // the Gold colour, bronze the Monocle, gold the Pumpkin and Quarry, but not the author's
        // Offroad wheel.
        RaceMeadow(4f);
        Assert.IsType<GameMode_Solo_Avontuur_Regular>(GameModeManager.current);
        float time = GameMaster.instance.finishTimes["Player"];
        BackToMap();

        string screen = HostConsole.Screen();
        Assert.Contains("BestAndMedal \"Best " + Appeaser.ConvertToRaceTime(time) + " - Gold\"", screen);
        Assert.Contains("UnlockNames \"Gold\nMonocle\nPumpkin\nQuarry\"", screen);
        Assert.Contains("\"ADV-MEADOW\":{\"LevelUID\":\"ADV-MEADOW\",\"Time\":", File.ReadAllText(ProgressionFile));

        // Everything below is read back from the saved file, not from the state of the run that
        // wrote it.
        Restart();
        StartToMap();
        Assert.Equal(time, Progression.GetAdventureTime("ADV-MEADOW").Time);
        Assert.InRange(Progression.GetAdventureTime("ADV-MEADOW").Splits[0], 0f, time);
        Assert.True(Progression.HasLevelCompleted("ADV-MEADOW"));
        Assert.True(Progression.HasLevelUnlocked("ADV-QUARRY"));
        // The hat IDs are the initial 1 and 2 plus 3 from the Pumpkin; glasses gain 2 from the
        // Monocle; wheels stay at 1 because the author time was missed.
        Assert.Equal(new[] { 1, 2, 3 }, Progression.GetUnlockedCosmeticIDs(CosmeticItemType.Hat));
        Assert.Equal(new[] { 1, 2 }, Progression.GetUnlockedCosmeticIDs(CosmeticItemType.Glasses));
        Assert.Equal(new[] { 1 }, Progression.GetUnlockedCosmeticIDs(CosmeticItemType.Wheel));
        screen = HostConsole.Screen();
        Assert.Contains("BestAndMedal \"Best " + Appeaser.ConvertToRaceTime(time) + " - Gold\"", screen);
        // Unlock names show only right after the race that earned them, not when the map is opened
        // again.
        Assert.DoesNotContain("UnlockNames", screen);

        // The figure walks ahead to Quarry, which Meadow's medal opened, and races it.
        WalkTo("Quarry", "W");
        // Only the finish is touched here; the Quarry race passes no checkpoint.
        Race(5f, "Finish(Clone)");
        Assert.Contains("LevelName \"Quarry\"", HostConsole.Screen());
        float quarry = GameMaster.instance.finishTimes["Player"];
        BackToMap();
        Assert.Contains("BestAndMedal \"Best " + Appeaser.ConvertToRaceTime(quarry) + " - Gold\"", HostConsole.Screen());
    }

    // The figure walks right to the map's garage, whose building opens it; there the right and left keys step the hat
    // (Cap, then Top hat) and Backspace leaves it. The figure walks back to Meadow, whose race wears the hat.
    [Fact]
    public void TheHatChosenInTheMapsGarageIsKeptInTheProgressionAndWornInTheNextRace()
    {
        StartToMap();
        AvonturenKaartScript koning = Object.FindObjectOfType<AvonturenKaartScript>();
        // D walks the figure right until the map reports it is in the garage; the loop is capped
        // at 200 lines.
        for (int i = 0; i < 200 && !koning.isGarage; i++) Line("D");
        Assert.Contains("HatPage \"1\"", HostConsole.Screen());
        Line("RightArrow");
        Assert.Contains("HatPage \"2\"", HostConsole.Screen());
        Line("LeftArrow");
        Assert.Contains("HatPage \"1\"", HostConsole.Screen());
        Line("RightArrow");
        Assert.Contains("HatPage \"2\"", HostConsole.Screen());
        Line("Backspace");
        Assert.False(koning.isGarage);
        // Hat 2 is the Top hat the garage left selected, and it is saved as soon as the garage is
        // left.
        Assert.Contains("\"CurrentCosmetics\":{\"Zeepkist\":1,\"Hat\":2,", File.ReadAllText(ProgressionFile));

        WalkTo("Meadow", "A");
        // No seconds and no triggers: this only waits for Go, so the soapbox exists with its
        // cosmetics set.
        Race(0f);
        Assert.Equal("Top hat", Object.FindObjectOfType<New_ControlCar>().GetComponentInChildren<SetupModelCar>().theHat.item.itemName);
    }

    [Fact]
    public void ALevelNotYetUnlockedRefusesEntry()
    {
        StartToMap();
        WalkTo("Quarry", "UpArrow");
        Line("Return");
        // RunUntil must time out after 300 frames with the map still active, which means entry was
        // refused.
        Assert.False(Frames.RunUntil(() => ActiveScene != AdventureScene.Name, 300));
    }

    [Fact]
    public void ATimeAboveEveryMedalTimeUnlocksOnlyWhatFinishingGivesAndCompletesNothing()
    {
        StartToMap();
        // At 13 s the time is above bronze's 12, so only finishing counts: body paint gains ID 3,
        // hats and glasses keep their initial IDs, and Meadow is neither completed nor opens
        // Quarry.
        RaceMeadow(13f);
        BackToMap();

        Assert.Contains("UnlockNames \"Gold\"", HostConsole.Screen());
        Assert.Contains("- Finished\"", HostConsole.Screen());
        Assert.Equal(new[] { 1, 2, 3 }, Progression.GetUnlockedCosmeticIDs(CosmeticItemType.BodyPaint));
        Assert.Equal(new[] { 1, 2 }, Progression.GetUnlockedCosmeticIDs(CosmeticItemType.Hat));
        Assert.Equal(new[] { 1 }, Progression.GetUnlockedCosmeticIDs(CosmeticItemType.Glasses));
        Assert.False(Progression.HasLevelCompleted("ADV-MEADOW"));
        Assert.False(Progression.HasLevelUnlocked("ADV-QUARRY"));
    }

    [Fact]
    public void AWorseTimeAfterRetryKeepsTheBestTime()
    {
        StartToMap();
        RaceMeadow(4f);
        float best = GameMaster.instance.finishTimes["Player"];
        Line("click Retry");
        Assert.True(Frames.RunUntil(() => GameMaster.instance.statesScript.state == GameMaster.State.Go, 600));
        // Nine seconds after Go is well past the first run's time of about 4 s, so this finish is
        // slower.
        Run(9f);
        Line("touch Checkpoint(Clone)");
        Line("touch Finish(Clone)");
        Assert.True(GameMaster.instance.finishTimes["Player"] > best);
        BackToMap();

        // The stored time is still the first, faster one, and its medal stays Gold.
        Assert.Equal(best, Progression.GetAdventureTime("ADV-MEADOW").Time);
        Assert.Contains("- Gold\"", HostConsole.Screen());
    }

    [Fact]
    public void AProgressionOfAnOlderBuildIsUpgradedOneOlderThanBuild42IsClearedAndATruncatedOneIsStartedAnew()
    {
        Directory.CreateDirectory(dataPath);
        // A Version 15, Build 50 file: the GUID level IDs are dropped and only the ADV- ones
        // survive, the hat is set to 2, Version goes to 16, and Build is rewritten as 1.
        File.WriteAllText(ProgressionFile, "{\"Version\":15,\"Build\":50,\"CurrentCosmetics\":{\"Zeepkist\":1,\"Hat\":3,\"BodyPaint\":2}," +
            "\"AdventureTimes\":{\"ADV-MEADOW\":{\"LevelUID\":\"ADV-MEADOW\",\"Time\":4.5}}," +
            "\"CompletedLevels\":[\"ADV-MEADOW\",\"1d6f884a-31b5-487a-b33b-9cfd1daa30a0\"]," +
            "\"UnlockedLevels\":[\"31f47ad2-6808-4676-92c0-44108c0da3cf\",\"ADV-QUARRY\"],\"UnlockedHats\":[2,3]}");
        StartToMainMenu();
        Run(0.1f);
        ProgressionManager.ProgressionInfo progression = Progression.Progression;
        Assert.Equal(new[] { "ADV-MEADOW" }, progression.CompletedLevels);
        Assert.Equal(new[] { "ADV-QUARRY" }, progression.UnlockedLevels);
        Assert.Equal(2, progression.CurrentCosmetics.Hat);
        Assert.Equal(2, progression.CurrentCosmetics.BodyPaint);
        Assert.Equal(4.5f, Progression.GetAdventureTime("ADV-MEADOW").Time);
        Assert.Equal(16, progression.Version);
        Assert.Contains("\"Build\":1,", File.ReadAllText(ProgressionFile));

        Restart();
        // Build 41 is below 42, so on the next start the times, completed levels and extra hats
        // are cleared and the hats go back to the initial 1 and 2.
        File.WriteAllText(ProgressionFile, File.ReadAllText(ProgressionFile).Replace("\"Build\":1,", "\"Build\":41,"));
        StartToMainMenu();
        Run(0.1f);
        Assert.Null(Progression.GetAdventureTime("ADV-MEADOW"));
        Assert.Empty(Progression.Progression.CompletedLevels);
        Assert.Equal(new[] { 1, 2 }, Progression.GetUnlockedCosmeticIDs(CosmeticItemType.Hat));

        // A truncated file is read as a missing one: a new progression, written over it at once.
        Restart();
        // Cut off in the middle of a key, this text is not valid JSON.
        File.WriteAllText(ProgressionFile, "{\"Version\":16,\"Build\":1,\"Unlocked");
        StartToMainMenu();
        Run(0.1f);
        Assert.Equal(new[] { 1, 2 }, Progression.GetUnlockedCosmeticIDs(CosmeticItemType.Hat));
        // The file on disk now parses, so it was replaced with a new progression at start-up.
        Assert.NotNull(Newtonsoft.Json.JsonConvert.DeserializeObject<ProgressionManager.ProgressionInfo>(File.ReadAllText(ProgressionFile)));
    }

    [Fact]
    public void TheMapsPauseResetsTheProgressToTheInitialCosmetics()
    {
        Directory.CreateDirectory(dataPath);
        File.WriteAllText(ProgressionFile, "{\"Version\":16,\"Build\":1,\"AdventureTimes\":{\"ADV-MEADOW\":{\"LevelUID\":\"ADV-MEADOW\",\"Time\":4.5}}," +
            "\"CompletedLevels\":[\"ADV-MEADOW\"],\"UnlockedLevels\":[\"ADV-QUARRY\"],\"UnlockedHats\":[1,2,3]}");
        StartToMap();
        // The seeded time of 4.5 s is under gold's 5, so the map shows Gold before the reset.
        Assert.Contains("- Gold\"", HostConsole.Screen());
        Line("Escape");
        Line("click ResetProgress");

        Assert.Null(Progression.GetAdventureTime("ADV-MEADOW"));
        Assert.False(Progression.HasLevelUnlocked("ADV-QUARRY"));
        Assert.Equal(new[] { 1, 2 }, Progression.GetUnlockedCosmeticIDs(CosmeticItemType.Hat));
        // The reset is written to the file at once; no ADV- level ID is left in it.
        Assert.DoesNotContain("ADV-", File.ReadAllText(ProgressionFile));

        Restart();
        StartToMap();
        // After a restart the map's best-and-medal line is empty.
        Assert.Contains("BestAndMedal \"\"", HostConsole.Screen());
    }
}
