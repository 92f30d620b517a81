/*
 * Drives the level editor through console lines and checks the blocks, files and screen text that
 * saving and loading leave behind. Each test starts the editor afresh and places palette blocks at
 * screen points. States turns every block into one string, so a level before a save and after a
 * load can be compared as two lists. A restart with new global level data stands for a new program
 * start over the same data folder, so anything loaded afterwards must come from disk. The last
 * tests write older JSON and line forms by hand, or race the level and return to the editor.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Start;
using UnityEngine;
using Xunit;

// The editor's level files: saved, listed, loaded and backed up through the save and load panel; the older level forms
// that the editor's loader reads; the level code raced from the editor and back.
public class LevelFilesTests : GameTest
{
    /// <summary>
    /// The field is set again after every editor start and after returning from a race, because
    /// each visit to the editor scene creates new objects.
    /// </summary>
    LEV_LevelEditorCentral central;

    /// <summary>
    /// This runs after the base constructor has reset the program, and switches test mode off for
    /// the whole test.
    /// </summary>
    public LevelFilesTests()
    {
        PlayerManager.testMode = false;
    }

    /// <summary>
    /// The save panel's paths beginning with Levels/ land in this folder.
    /// </summary>
    string LevelsFolder => Path.Combine(dataPath, "Levels");

    void StartEditor() => central = StartToEditor();

    // The block of the palette goes where the mouse points, at these pixels of the screen.
    BlockProperties Place(string block, int x, int y)
    {
        // The mouse point is set first, and the palette click places the block there.
        Line("mouse " + x + " " + y);
        Line("click " + block);
        // Single fails unless exactly one block is selected, so a click that placed nothing, or
        // left several blocks selected, fails here.
        return central.selection.list.Single();
    }

    // The file name typed into the open save or load panel, then confirmed.
    void SaveOrLoad(string fileName)
    {
        // The same three lines serve both the save panel and the load panel; ConfirmYes answers
        // the confirmation that follows either one.
        Line("type FileName " + fileName);
        Line("click SaveLoadFile");
        Line("click ConfirmYes");
    }

    /// <summary>
    /// Prefab, transform, material override (a dash when there is none), properties and UID are
    /// joined into one string, so any field that differs after a load makes the strings unequal.
    /// </summary>
    static string State(BlockProperties block) => block.prefabName + " " + block.transform.position + " " + block.transform.eulerAngles
        + " " + block.transform.localScale + " " + (block.overrideBlockMaterial != null ? block.overrideBlockMaterial.name : "-")
        + " " + string.Join(";", block.properties) + " " + block.UID;

    List<string> States() => central.blocks.Select(State).ToList();

    [Fact]
    public void ALevelBuiltInTheEditorIsSavedListedBackedUpAndLoadedBackAfterARestart()
    {
        StartEditor();
        Place("Start", 700, 540);
        BlockProperties cube = Place("Cube", 960, 540);
        Line("R");
        // The properties are set directly, so a load must bring back values that differ from a
        // fresh cube's.
        cube.properties = new List<float> { 0.25f, 3f };
        Line("click PaintTool");
        // The paint tool takes a press and a release at the cube's screen point, and then the red
        // paint is chosen.
        Line("mouse 960 540 left");
        Line("mouse 960 540");
        Line("click PaintRed");
        // The skybox gets a value other than the default, so the load can be seen to restore it.
        central.skybox.currentSkybox = 3;
        // The author goes with the level when the save menu's author line closes.
        Line("click Save");
        Line("type Author Ann");
        Line("click EditTool");
        // The states are taken before leaving, so they can be compared block by block after the
        // restart.
        List<string> states = States();

        // Leaving with the level unsaved asks first, and yes opens the save panel.
        Line("click Menu");
        Line("click QuitToMenu");
        Assert.Contains("You have unsaved content, would you like to save before leaving?", HostConsole.Screen());
        // Answering yes opens the save panel, which then takes a path relative to the data folder.
        Line("click UnsavedYes");
        SaveOrLoad("Levels/MyTrack");
        Run(0.2f);
        string screen = HostConsole.Screen();
        Assert.Contains("Saved MyTrack.json!", screen);
        Assert.Contains("Label \"MyTrack\"", screen);
        // A save also writes a thumbnail and exactly one backup whose text equals the level file;
        // Single fails on zero backups or on two.
        Assert.True(File.Exists(Path.Combine(LevelsFolder, "MyTrack_Thumbnail.png")));
        string backup = Directory.GetFiles(Path.Combine(dataPath, "UndoManager", "Backups")).Single();
        Assert.Equal(File.ReadAllText(Path.Combine(LevelsFolder, "MyTrack.json")), File.ReadAllText(backup));
        // Up one level from the backups lists their folder, then the data folder with the levels folder.
        Line("click GoBackups");
        Line("click UpOneLevel");
        // From the backups folder, one level up lists only Backups, and one more level up lists
        // the data folder, which contains Levels.
        Assert.Equal(new[] { "Backups" }, central.mySave.allFiles.Select(f => f.fileNameText.text));
        Line("click UpOneLevel");
        Assert.Contains("Levels", central.mySave.allFiles.Select(f => f.fileNameText.text));
        Line("click ExitSaveMenu");
        Line("click Menu");
        Line("click QuitToMenu");
        Assert.True(Frames.RunUntil(() => ActiveScene == "Main_Menu", 600));

        Restart();
        // The global level data is replaced, so no trace of the saved level stays in memory.
        GlobalVariables.Instance.level = new GlobalVariables.LevelData();
        StartEditor();
        // The editor starts empty, which proves the blocks compared below come from the file.
        Assert.Empty(central.blocks);
        Line("click Load");
        Line("click FileEntry(Clone)");
        Line("click SaveLoadFile");
        Line("click ConfirmYes");
        Assert.Equal(states, States());
        Assert.Equal(3, central.skybox.currentSkybox);
        Assert.Equal("Ann", DataContainer.level.settings.author);
        Assert.Equal("MyTrack", DataContainer.level.title);
    }

    [Fact]
    public void ALoadedLevelKeepsItsNameUIDAndAuthorThroughASecondSave()
    {
        StartEditor();
        Place("Cube", 960, 540);
        Line("click Save");
        Line("type Author Zed");
        Line("click EditTool");
        // The UID read after the author line closes must survive both loads and both saves below.
        string uid = DataContainer.level.UID;
        Assert.NotEmpty(uid);
        Line("click Save");
        SaveOrLoad("Levels/Alpha");
        string backup = Directory.GetFiles(Path.Combine(dataPath, "UndoManager", "Backups")).Single();
        // The backup's file name starts with the author, then the level name.
        Assert.StartsWith("Zed_Alpha_", Path.GetFileName(backup));

        // Loaded after a restart, the level saved again (without leaving it unsaved) is loaded once more.
        for (int load = 0; load < 2; load++)
        {
            Restart();
            GlobalVariables.Instance.level = new GlobalVariables.LevelData();
            StartEditor();
            Line("click Load");
            SaveOrLoad("Levels/Alpha.json");
            // A tuple puts all three fields into one comparison and one failure message.
            Assert.Equal(("Alpha", "Zed", uid), (DataContainer.level.name, DataContainer.level.settings.author, DataContainer.level.UID));
            Line("click ExitSaveMenu");
            Line("click Save");
            // After a load, the save menu's author field is already filled with the loaded author.
            Assert.Contains("Author [input \"Zed\"]", HostConsole.Screen());
            SaveOrLoad("Levels/Alpha");
            Line("click ExitSaveMenu");
            Line("click Menu");
            Line("click QuitToMenu");
            Assert.True(Frames.RunUntil(() => ActiveScene == "Main_Menu", 600));
        }
    }

    [Fact]
    public void UndoAndRedoAfterALoadStepThroughTheEditsMadeAfterIt()
    {
        StartEditor();
        Place("Cube", 700, 540);
        Place("Cube", 960, 540);
        Line("click Save");
        SaveOrLoad("Levels/Two");
        Line("click ExitSaveMenu");
        Line("click Load");
        SaveOrLoad("Levels/Two.json");
        Line("click ExitSaveMenu");
        List<string> loaded = States();
        Place("Cube", 1200, 540);
        Place("Cube", 1200, 300);
        List<string> edited = States();

        // The load is no step: undo stops at the loaded level.
        for (int i = 0; i < 3; i++)
            Line("LeftControl Z");
        Assert.Equal(loaded, States());
        // The step count shows only the two placements made after the load.
        Assert.Contains("undo step 0 of 2", HostConsole.Screen());
        Line("LeftControl LeftShift Z");
        Line("LeftControl LeftShift Z");
        Assert.Equal(edited, States());
        Assert.Contains("undo step 2 of 2", HostConsole.Screen());
    }

    [Fact]
    public void ANameWithForbiddenCharactersIsCleanedAndAnExistingOrUnreachableNameIsWarnedAbout()
    {
        StartEditor();
        Place("Cube", 960, 540);
        Line("click Save");
        // The forbidden characters are removed while typing, and the warning stays empty because
        // no MyTrack file exists yet.
        Line("type FileName Levels/My<Tr|ack>?*");
        Assert.Contains("FileName [input \"Levels/MyTrack\"]", HostConsole.Screen());
        Assert.Contains("AlreadyExists \"\"", HostConsole.Screen());
        Line("click SaveLoadFile");
        Line("click ConfirmYes");
        Assert.True(File.Exists(Path.Combine(LevelsFolder, "MyTrack.json")));

        // The same name now warns that the file will be overwritten, and a folder that does not
        // exist warns that saving there is impossible.
        Line("type FileName Levels/MyTrack");
        Assert.Contains("AlreadyExists \"Output file already exists in same destination, it will be overwritten\"", HostConsole.Screen());
        Line("type FileName Levels/Nowhere/MyTrack");
        Assert.Contains("AlreadyExists \"Cannot save to this destination\"", HostConsole.Screen());
    }

    [Fact]
    public void EachOlderLevelFormTheEditorsLoaderAcceptsReadsBack()
    {
        StartEditor();
        Place("Start", 700, 540);
        Place("Cube", 960, 540);
        central.skybox.currentSkybox = 2;
        List<string> placed = central.blocks.Select(b => b.prefabName + " " + b.transform.position).ToList();

        // The older save panels' JSON: blocks under "BlockData_0", "BlockData_1"... as the temporary level keeps them,
        // or in a "BlockData" array.
        Directory.CreateDirectory(LevelsFolder);
        // The temporary save writes the blocks, keyed one by one, to the TemporaryLevel file in
        // the data folder; that JSON is stored as the keyed form.
        var temporary = central.gameObject.AddComponent<TemporarySaveLevel>();
        temporary.allObjects = central.blocks;
        temporary.SaveLevel();
        JObject keyed = JObject.Parse(File.ReadAllText(Path.Combine(dataPath, "TemporaryLevel")));
        File.WriteAllText(Path.Combine(LevelsFolder, "Keyed.json"), keyed.ToString());
        // The array form reuses the keyed block values, in the order of their properties, beside
        // skybox fields set to 2.
        var array = new JObject { ["SkyboxNumber"] = 2, ["SkyboxName"] = "Tulip-Evening",
            ["BlockData"] = new JArray(keyed.Properties().Where(p => p.Name.StartsWith("BlockData_")).Select(p => p.Value)) };
        File.WriteAllText(Path.Combine(LevelsFolder, "Array.json"), array.ToString());
        // Level lines with a plain header and no metadata, as the race's freeplay level.
        var lines = new List<string> { "Freeplay,Player", "" };
        // Each line has 49 fields, all 0 except the block ID in field 7, and there is no
        // checkpoint pair, so three blocks are expected.
        foreach (int id in new[] { RaceScene.StartBlock, RaceScene.CheckpointBlock, RaceScene.FinishBlock })
            lines.Add(string.Join(",", Enumerable.Range(0, 49).Select(i => i == 7 ? id.ToString() : "0")));
        File.WriteAllLines(Path.Combine(LevelsFolder, "Lines.json"), lines);

        Line("click Load");
        foreach (string name in new[] { "Keyed", "Array" })
        {
            // The skybox is set to 0 before each load, so reading 2 afterwards shows that the file
            // set it.
            central.skybox.currentSkybox = 0;
            SaveOrLoad("Levels/" + name + ".json");
            Assert.Equal(placed, central.blocks.Select(b => b.prefabName + " " + b.transform.position).ToList());
            Assert.Equal(2, central.skybox.currentSkybox);
        }
        SaveOrLoad("Levels/Lines.json");
        Assert.Equal(new[] { "Start", "Checkpoint", "Finish" }, central.blocks.Select(b => b.prefabName));
    }

    [Fact]
    public void ALevelTestedFromTheEditorRacesItsBlocksAndComesBackToTheEditor()
    {
        StartEditor();
        Place("Start", 700, 540);
        Place("Checkpoint", 960, 540);
        Place("Finish", 1200, 540);
        List<string> states = States();

        Line("click TestMap");
        // The race holds the three placed blocks as children of its level object.
        Assert.True(Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null
            && GameMaster.instance.levelScriptableObject.GetChildCount() == 3, 300));
        Assert.Equal(new[] { "Start(Clone)", "Checkpoint(Clone)", "Finish(Clone)" },
            GameMaster.instance.levelScriptableObject.GetComponentsInChildren<BlockProperties>().Select(b => b.name));

        // Half a second into the race, pausing and choosing Quit lead back to the editor; the wait
        // also requires the editor's central object to exist.
        Run(0.5f);
        Line("Escape");
        Line("click Quit");
        Assert.True(Frames.RunUntil(() => ActiveScene == "006_LevelEditor" && Object.FindObjectOfType<LEV_LevelEditorCentral>() != null, 300));
        Frames.Step();
        // The earlier central object belonged to the editor scene that was left for the race, so
        // it is looked up again.
        central = Object.FindObjectOfType<LEV_LevelEditorCentral>();
        Assert.Equal(states, States());
    }
}
