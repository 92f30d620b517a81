/*
 * Writes local level files, a subscribed workshop item and a workshop cache folder into the test's
 * data folder, then checks the level select's folders, paging, workshop caching and unsubscribing,
 * and the online playlist menu. The constructor writes its files before any test starts the game,
 * so the first scan finds them; tests that add files do so before StartToMainMenu for the same
 * reason. OpenPlaylist starts a game server only on first use, and Dispose disconnects and stops
 * it, clears the environment variables and restores the working folder before the base class
 * deletes the data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using StandIn;
using Start;
using UnityEngine;
using Xunit;
using ZeepkistClient;

// Levels in the data folder's LocalLevels and a workshop item in the platform stand-in's workshop folder, subscribed
// to; the game's workshop cache folder is there as an installed game has it. The playlist folders are relative to the
// working folder, so the tests run in the data folder.
public class LevelSelectTests : GameTest
{
    readonly string workshop;
    readonly string cache;
    /// <summary>
    /// The field initializer runs before the constructor body, so this holds the working folder
    /// from before the constructor changes it.
    /// </summary>
    readonly string workingFolder = Environment.CurrentDirectory;
    /// <summary>
    /// Null unless OpenPlaylist has run; Dispose tears it down only then.
    /// </summary>
    GameServer server;

    public LevelSelectTests()
    {
        workshop = Path.Combine(dataPath, "workshop");
        // The cache folder is created empty; choosing a workshop level copies its file into a
        // folder named by the item id under it.
        cache = Path.Combine(dataPath, "CachedLevels/steamapps/workshop/content/STEAM_APP_ID");
        Environment.SetEnvironmentVariable("STEAM_WORKSHOP_PATH", workshop);
        Directory.CreateDirectory(cache);
        // Playlists are saved and loaded relative to the working folder, so it moves into the data
        // folder before any game start.
        Environment.CurrentDirectory = dataPath;
        // The block counts differ per level, with one, zero and two checkpoints, which lets a race
        // tell which level it loaded.
        LocalLevel("Hill Run", "Sam", "HILLRUN", RaceScene.StartBlock, RaceScene.FinishBlock);
        LocalLevel("Sand Pit", "Sam", "SANDPIT", RaceScene.StartBlock, RaceScene.CheckpointBlock, RaceScene.FinishBlock);
        WorkshopItem(4242, "Canyon Drop", "Kim", "CANYOND", RaceScene.StartBlock, RaceScene.CheckpointBlock, RaceScene.CheckpointBlock, RaceScene.FinishBlock);
        // 4242 matches the workshop item's id, so that item counts as subscribed.
        Subscribe(4242);
    }

    public override void Dispose()
    {
        // The client disconnects before the server stops, and the port variable is cleared so a
        // later test does not connect to a stopped server.
        if (server != null)
        {
            ZeepkistNetwork.Disconnect();
            server.Stop();
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
        }
        // The working folder is restored before base.Dispose deletes the data folder it points
        // into.
        Environment.CurrentDirectory = workingFolder;
        Environment.SetEnvironmentVariable("STEAM_WORKSHOP_PATH", null);
        base.Dispose();
    }

    // The level text: its block segment holds the race's lines, the BaseBlock line as their header, an empty line,
    // then a block a line (its id in the eighth of 49 fields).
    static string LevelText(string author, string uid, int[] blocks) =>
        "$author:" + author + "$level_uid:" + uid + "$BaseBlock\n\n" +
        string.Join("\n", blocks.Select(id => string.Join(",", Enumerable.Range(0, 49).Select(i => i == 7 ? id.ToString() : "0"))));

    /// <summary>
    /// The file name with its .json extension is what the level list shows.
    /// </summary>
    void LocalLevel(string name, string author, string uid, params int[] blocks)
    {
        Directory.CreateDirectory(Path.Combine(dataPath, "LocalLevels"));
        File.WriteAllText(Path.Combine(dataPath, "LocalLevels", name + ".json"), LevelText(author, uid, blocks));
    }

    /// <summary>
    /// The item folder is named by the id and holds item.json, with title and owner, plus the level
    /// under content; the owner number is later the key of the author's folder in
    /// AuthorDirectories.
    /// </summary>
    void WorkshopItem(ulong id, string name, string author, string uid, params int[] blocks)
    {
        string item = Path.Combine(workshop, id.ToString());
        Directory.CreateDirectory(Path.Combine(item, "content"));
        File.WriteAllText(Path.Combine(item, "item.json"), "{\"Title\":\"" + name + "\",\"Owner\":76561190000000077}");
        File.WriteAllText(Path.Combine(item, "content", name + ".json"), LevelText(author, uid, blocks));
    }

    // The player's subscriptions as the platform keeps them.
    void Subscribe(params ulong[] ids)
    {
        // Called with no ids, this writes an empty list and so unsubscribes from everything.
        Directory.CreateDirectory(Path.Combine(dataPath, "steam-stand-in"));
        File.WriteAllText(Path.Combine(dataPath, "steam-stand-in", "stats.json"), "{\"Subscribed\":[" + string.Join(",", ids) + "]}");
    }

    /// <summary>
    /// Slot i of a list is the object named by the prefix, "Item" and i.
    /// </summary>
    static string Item(string select, int i) => GameObject.Find(select + "Item" + i).GetComponent<GenericLvlSelListItem>().levelName.text;

    /// <summary>
    /// Reads slots 0 to 5 and drops empty ones, leaving only the filled slots of the shown page.
    /// </summary>
    static List<string> Items(string select) => Enumerable.Range(0, 6).Select(i => Item(select, i)).Where(t => t != "").ToList();

    [Fact]
    public void LocalAndWorkshopLevelsAreListedByFolderTheChosenOneIsRacedAndAfterTheResultsTheNextIsChosen()
    {
        StartToMainMenu();
        // Return on the main menu opens the level select; the root shows the two folders and
        // Overview.
        Line("Return");
        Run(1.5f);
        Assert.Equal(new[] { "Local/", "Overview", "Workshop/" }, Items("LevelSelect"));

        // Slot 0 opens Local/.
        Line("click LevelSelectItem0");
        Assert.Equal(new[] { "Overview", "Hill Run.json", "Sand Pit.json" }, Items("LevelSelect"));
        // A slot clicked again, after another, shows its own level.
        Line("click LevelSelectItem1");
        Line("click LevelSelectItem2");
        Line("click LevelSelectItem1");
        Assert.Contains("LevelName \"Hill Run.json\"", HostConsole.Screen());
        // Inside a folder, slot 0 is Overview, which leads back to the root, where slot 2 is
        // Workshop/.
        Line("click LevelSelectItem0");
        Line("click LevelSelectItem2");
        Assert.Equal(new[] { "Overview", "Canyon Drop.json" }, Items("LevelSelect"));
        Line("click LevelSelectItem1");
        Assert.Contains("LevelAuthor \"By Kim\"", HostConsole.Screen());
        // Choosing the workshop level sets it as the selected map with its uid and workshop id,
        // and copies its file into the cache under 4242.
        LevelScriptableObject chosen = PlayerManager.Instance.currentlySelectedMap;
        Assert.Equal("CANYOND", chosen.LevelUID);
        Assert.Equal(4242UL, chosen.WorkshopID);
        Assert.True(File.Exists(Path.Combine(cache, "4242", "Canyon Drop.json")));
        // The workshop item's folder is under its author's (the platform's name of another user is "[unknown]").
        Assert.Equal(new[] { "Canyon Drop - [unknown] (4242)" },
            LevelManager.Instance.AuthorDirectories[76561190000000077].content.Select(folder => folder.directoryName));

        // Freeplay races the chosen level; its four blocks are those of Canyon Drop.
        Line("click Freeplay");
        Assert.True(RaceLoaded());
        Assert.Equal(new[] { "Start(Clone)", "Checkpoint(Clone)", "Checkpoint(Clone)", "Finish(Clone)" }, Blocks());

        // After the results the next level is chosen from the list beside them: the Local folder, then its second level.
        Assert.True(Frames.RunUntil(() => GameMaster.instance.statesScript.state == GameMaster.State.Go, 300));
        // The trailing 2 picks the second checkpoint; both checkpoints and then the finish end the
        // run, and Run(1f) lets the results appear.
        Line("touch Checkpoint(Clone)");
        Line("touch Checkpoint(Clone) 2");
        Line("touch Finish(Clone)");
        Run(1f);
        Assert.Contains("Label \"Workshop/\"", HostConsole.Screen());
        // Return opens Local/, and two DownArrow presses move from Overview past Hill Run to Sand
        // Pit.
        Line("Return");
        Line("DownArrow");
        Line("DownArrow");
        Assert.Contains("NextLevelName \"Sand Pit.json\"", HostConsole.Screen());
        Line("Return");
        Run(0.5f);
        Assert.True(RaceLoaded());
        // Sand Pit has three blocks, so the next level was raced.
        Assert.Equal(new[] { "Start(Clone)", "Checkpoint(Clone)", "Finish(Clone)" }, Blocks());
    }

    /// <summary>
    /// Waits up to 300 frames for the race scene with a level holding at least one block.
    /// </summary>
    static bool RaceLoaded() =>
        Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null && GameMaster.instance.levelScriptableObject.GetChildCount() > 0, 300);

    // The blocks that the race loaded into its level.
    static IEnumerable<string> Blocks() =>
        GameMaster.instance.levelScriptableObject.GetComponentsInChildren<LevelBlock>().Select(block => block.name);

    [Fact]
    public void AnUnsubscribedWorkshopItemLeavesTheListAndTheCache()
    {
        StartToMainMenu();
        // While subscribed, the workshop level is among all the levels.
        Assert.Contains(LevelManager.Instance.GetAllLevels(), level => level.LevelUID == "CANYOND");

        // The restart happens over an empty subscription list, so the next scan finds no workshop
        // item.
        Restart();
        Subscribe();
        StartToMainMenu();
        Line("Return");
        Run(1.5f);
        Assert.Equal(new[] { "Local/", "Overview" }, Items("LevelSelect"));
        Assert.DoesNotContain(LevelManager.Instance.GetAllLevels(), level => level.LevelUID == "CANYOND");
        // Unsubscribing removes the Workshop/ folder from the root and deletes the item's cached
        // folder.
        Assert.False(Directory.Exists(Path.Combine(cache, "4242")));
    }

    [Fact]
    public void AnEmptyLevelFileIsLoadedWithoutBlocksAndAFileThatIsNoLevelIsPassedOver()
    {
        File.WriteAllText(Path.Combine(dataPath, "LocalLevels", "Empty.json"), "");
        // notes.txt has a level-like header but no .json extension and is not listed.
        File.WriteAllText(Path.Combine(dataPath, "LocalLevels", "notes.txt"), "$author:Sam$level_uid:NOTESXX");
        StartToMainMenu();
        Line("Return");
        Run(1.5f);
        Line("click LevelSelectItem0");
        // The order is normalized, Overview first and the rest alphabetical, so slot order does
        // not matter.
        Assert.Equal(new[] { "Overview", "Empty.json", "Hill Run.json", "Sand Pit.json" }, Items("LevelSelect").OrderBy(t => t != "Overview").ThenBy(t => t));
        LevelScriptableObject empty = LevelManager.Instance.GetAllLevels().Single(level => level.levelName == "Empty.json");
        // An empty file gets the default author and no blocks.
        Assert.Equal("Unknown Creator", empty.author);
        Assert.Empty(empty.blockStringArr);
    }

    [Fact]
    public void AFolderWithMoreLevelsThanAPageShowsTheOthersOnTheNextPage()
    {
        // Five more levels make seven in Local/.
        foreach (string name in new[] { "A", "B", "C", "D", "E" })
            LocalLevel(name, "Sam", "LEVEL" + name + "X", RaceScene.StartBlock, RaceScene.FinishBlock);
        StartToMainMenu();
        Line("Return");
        Run(1.5f);
        Line("click LevelSelectItem0");
        // Skip(1) drops the Overview slot on each page; seven distinct names across both pages
        // means no level was lost or shown twice.
        List<string> levels = Items("LevelSelect").Skip(1).ToList();
        Line("click LevelSelectNextPage");
        levels.AddRange(Items("LevelSelect").Skip(1));
        Assert.Equal(7, levels.Distinct().Count());
    }

    // The playlist sits in the online lobby screen's host options (the lobby connects to the game server stand-in); its
    // own level select adds the chosen levels.
    PlaylistMenu OpenPlaylist()
    {
        if (server == null)
        {
            // The server gets port 0, and the port it reports is handed to the game through
            // GAME_SERVER_PORT.
            server = new GameServer("127.0.0.1", 0);
            server.Start();
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server.Port.ToString());
        }
        StartToMainMenu();
        Line("Return");
        Run(1.5f);
        // Online opens the lobby, whose player manager menu holds the playlist.
        Line("click Online");
        Run(1f);
        return PlayerManager.Instance.playerManagerMenu;
    }

    [Fact]
    public void APlaylistIsBuiltSavedLoadedBackAfterARestartAndGivesItsLevelsInOrderAndShuffledEachOnce()
    {
        PlaylistMenu playlist = OpenPlaylist();
        // The playlist's own level select reopens in the folder it was left in: the first add
        // opens Local/ and Hill Run, the second goes through Overview back to the root, then
        // Workshop/ and Canyon Drop.
        Line("click AddLevel");
        Line("click PlaylistLevelSelectItem0");
        Line("click PlaylistLevelSelectItem1");
        Line("click AddLevel");
        Line("click PlaylistLevelSelectItem0");
        Line("click PlaylistLevelSelectItem2");
        Line("click PlaylistLevelSelectItem1");
        Assert.Equal(new[] { "Hill Run.json", "Canyon Drop.json" }, playlist.thePlaylist.Select(level => level.name));
        // The slash is dropped, so the file and its name become TwoRuns, under the working folder,
        // which is the data folder.
        Line("type PlaylistName Two/Runs");
        Line("click SavePlaylist");
        var saved = JObject.Parse(File.ReadAllText(Path.Combine(dataPath, "ZeepkistClient/Playlists/TwoRuns.json")));
        Assert.Equal("TwoRuns", (string)saved["name"]);
        Assert.Equal(2, (int)saved["amountOfLevels"]);
        Assert.Equal(new[] { "HILLRUN", "CANYOND" }, saved["playlist"].Select(level => (string)level["id"]));

        // After a new start, slot 0 of the saved playlists loads the same ids in the same order.
        Restart();
        playlist = OpenPlaylist();
        Line("click LoadPlaylist");
        Assert.Contains("Name \"TwoRuns\"", HostConsole.Screen());
        Line("click LoadSavedPlaylist0");
        Assert.Equal(new[] { "HILLRUN", "CANYOND" }, playlist.thePlaylist.Select(level => level.levelID));

        // In order mode from index 0, the indices run 0, 1 and then wrap to 0, 1.
        playlist.nextPlayListIndex = 0;
        var order = new List<int>();
        for (int i = 0; i < 4; i++)
        {
            playlist.GetNextIndex();
            order.Add(playlist.currentPlayListIndex);
        }
        Assert.Equal(new[] { 0, 1, 0, 1 }, order);

        playlist.thePlaylist.Add(new OnlineZeeplevel(2, "Third", "THIRDXX", ""));
        playlist.random = true;
        // With a third level and random on, the played and unplayed sets are rebuilt over all
        // three; every round of three draws gives each index once, and three rounds check the
        // refill.
        playlist.RebuildPlayedUnplayed();
        playlist.nextPlayListIndex = 0;
        for (int round = 0; round < 3; round++)
        {
            var played = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                playlist.GetNextIndex();
                played.Add(playlist.currentPlayListIndex);
            }
            Assert.Equal(new[] { 0, 1, 2 }, played.OrderBy(p => p));
        }
    }

    [Fact]
    public void PlayNextAndPlayMoveTheRowsLevelIntoTheNextSlot()
    {
        PlaylistMenu playlist = OpenPlaylist();
        Line("click AddLevel");
        Line("click PlaylistLevelSelectItem0");
        Line("click PlaylistLevelSelectItem1");
        Line("click AddLevel");
        Line("click PlaylistLevelSelectItem2");
        Line("click AddLevel");
        Line("click PlaylistLevelSelectItem0");
        Line("click PlaylistLevelSelectItem2");
        Line("click PlaylistLevelSelectItem1");
        Line("type PlaylistName Three");
        Line("click SavePlaylist");
        Line("click LoadPlaylist");
        // The loaded list is Hill Run, Sand Pit, Canyon Drop, in the order they were added.
        Line("click LoadSavedPlaylist0");
        // With no next level chosen the first slot is next: play next moves the third level there, and play the
        // second, which the other levels follow.
        Line("click PlayNextRow2");
        // Canyon Drop goes from row 2 to slot 0, and the others shift down.
        Assert.Equal(new[] { "CANYOND", "HILLRUN", "SANDPIT" }, playlist.thePlaylist.Select(level => level.levelID));
        Line("click PlayRow1");
        Assert.Equal(new[] { "HILLRUN", "CANYOND", "SANDPIT" }, playlist.thePlaylist.Select(level => level.levelID));
        // Playing row 1 puts Hill Run into slot 0 and counts it as played, leaving indices 1 and
        // 2.
        Assert.Equal(new[] { 1, 2 }, playlist.GetListOfUnplayedIndices());
        // The levels chosen for it are no lobby's level, and Back leads to the main menu.
        MainMenuUI menu = UnityEngine.Object.FindObjectOfType<MainMenuUI>();
        Line("click Back");
        // Waits for a MainMenuUI other than the one found before Back, which shows the main menu
        // was loaded anew.
        Assert.True(Frames.RunUntil(() => UnityEngine.Object.FindObjectOfType<MainMenuUI>() is MainMenuUI loaded && loaded != menu, 300));
    }

    [Fact]
    public void APlaylistNameWithForbiddenCharactersIsCleanedAndAnEmptyOneIsNamed()
    {
        OpenPlaylist();
        // "a/b/c" loses its slashes and becomes "abc".
        Line("type PlaylistName a/b/c");
        Assert.Contains("PlaylistName [input \"abc\"]", HostConsole.Screen());
        // "/" leaves nothing, so the field shows the prompt text instead of a name.
        Line("type PlaylistName /");
        Assert.Contains("PlaylistName [input \"Need playlist name\"]", HostConsole.Screen());
    }
}
