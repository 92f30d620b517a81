using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Start;
using UnityEngine;
using Xunit;

// Levels chosen in the level select are raced through the shared race level, each under its own name, best time and
// ghost (<data>/Replays/Json/<LevelUID>.json); the pre-race screen shows the raced level's name and creator.
public class RacedLevelTests : GameTest
{
    public RacedLevelTests()
    {
        WinCompare.instance = new WinCompare.HighScores();
        PlayerManager.testMode = false;
    }

    // A local level of the start and the finish, in the level text of the LocalLevels folder.
    void LocalLevel(string name, string author, string uid)
    {
        string row(int id) => string.Join(",", Enumerable.Range(0, 49).Select(i => i == 7 ? id.ToString() : "0"));
        Directory.CreateDirectory(Path.Combine(dataPath, "LocalLevels"));
        File.WriteAllText(Path.Combine(dataPath, "LocalLevels", name + ".json"),
            "$author:" + author + "$level_uid:" + uid + "$BaseBlock\n\n" + row(RaceScene.StartBlock) + "\n" + row(RaceScene.FinishBlock));
    }

    // Races the loaded level to the finish after the given race time; the header names the level from the start.
    static float Race(string name, string author, float seconds)
    {
        Assert.True(Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null && GameMaster.instance.levelScriptableObject.GetChildCount() == 2, 300));
        Assert.Contains("LevelName \"" + name + "\"", HostConsole.Screen());
        Assert.Contains("Author \"" + author + "\"", HostConsole.Screen());
        PlayerManager player = Object.FindObjectOfType<New_ControlCar>().GetComponent<PlayerManager>();
        Assert.True(Frames.RunUntil(() => player.respawntimer.GetTicker() >= seconds, 500));
        Line("touch Finish(Clone)");
        return player.respawntimer.GetTicker();
    }

    [Fact]
    public void TwoLevelsRacedOneAfterTheOtherKeepTheirOwnNameBestAndGhost()
    {
        LocalLevel("Hill Run", "Sam", "HILLRUN");
        LocalLevel("Sand Pit", "Kim", "SANDPIT");
        StartToMainMenu();
        Line("Return");
        Run(1.5f);
        Line("click LevelSelectItem0");
        Line("click LevelSelectItem1");
        Line("click Freeplay");

        // The pre-race screen is in while the race waits and goes out when it goes.
        Assert.True(Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null, 300));
        var preRace = Object.FindObjectOfType<AnimatePreRaceScreen>();
        Run(1f);
        Assert.Equal(Vector3.zero, preRace.top.localPosition);
        Assert.True(Frames.RunUntil(() => GameMaster.instance.statesScript.state == GameMaster.State.Go, 300));
        Run(1f);
        Assert.Equal(new Vector3(0f, 1000f, 0f), preRace.top.localPosition);
        Assert.Equal(0f, preRace.foregroundCamera.orthographicSize);

        float hill = Race("Hill Run.json", "by Sam", 0.5f);
        Assert.Equal(hill, WinCompare.instance.soloTimeTrialHighScore);

        // From the results the next level: the Local folder's second level, raced slower, is its own best, with no ghost.
        Line("Return");
        Line("DownArrow");
        Line("DownArrow");
        Line("Return");
        float sand = Race("Sand Pit.json", "by Kim", hill + 1f);
        Assert.Null(GameObject.Find("Ghost"));
        Assert.Equal(sand, WinCompare.instance.soloTimeTrialHighScore);
        Assert.Contains("Best \"Best " + Appeaser.ConvertToRaceTime(sand) + "\"", HostConsole.Screen());
        Assert.True(File.Exists(Path.Combine(dataPath, "Replays", "Json", "SANDPIT.json")));

        // The first level again: its own best and ghost.
        Line("Return");
        Line("DownArrow");
        Line("Return");
        Assert.True(Frames.RunUntil(() => GameObject.Find("Ghost") != null, 300));
        Assert.Equal(hill, WinCompare.instance.soloTimeTrialHighScore);
        Assert.Equal(hill, ReplayManager.Instance.GetReplay("HILLRUN").Time);
        Assert.Null(ReplayManager.Instance.GetReplay("GLOBAL1"));
    }

    [Fact]
    public void ALevelTestedFromTheEditorKeepsNoRunAndShowsNoGhostOfTheSharedLevel()
    {
        var snapshots = new List<BadSnapshot> { new BadSnapshot { currentTime = 0.02 }, new BadSnapshot { currentTime = 0.04 } };
        string file = Path.Combine(dataPath, "Replays", "Json", "GLOBAL1.json");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, JsonConvert.SerializeObject(new ReplayManager.ReplayInfo { LevelUID = "GLOBAL1", Time = 2f, ghost = new BadReplay { listOfSnapshots = snapshots } }));
        StartToEditor();
        Line("click TestMap");
        Assert.True(Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null, 300));
        Run(0.5f);
        Assert.Null(GameObject.Find("Ghost"));
        Assert.False(Object.FindObjectOfType<GhostInMachineManager>().enabled);
    }
}
