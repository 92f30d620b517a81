using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Start;
using UnityEngine;
using Xunit;

// The level editor's block panels: a placed block selected shows its values in the inspector's slots, a slot's
// change goes to the block's properties, and logic gates are joined with the connector tool.
public class BlockEditTests : GameTest
{
    LEV_LevelEditorCentral central;

    void StartEditor()
    {
        StartToMainMenu();
        Line("LeftArrow");
        Run(1.5f);
        Line("click StartLevelEditor");
        Assert.True(Frames.RunUntil(() => ActiveScene == "006_LevelEditor", 600));
        Frames.Step();
        central = Object.FindObjectOfType<LEV_LevelEditorCentral>();
    }

    // A mouse line at the screen point of a world point, through the editor camera.
    void Mouse(Vector3 world, string buttons = "")
    {
        Camera cam = central.cam;
        Vector3 local = Quaternion.Inverse(cam.transform.rotation) * (world - cam.transform.position);
        float tan = System.MathF.Tan(cam.fieldOfView * System.MathF.PI / 360f);
        float x = (local.x / (local.z * tan * Screen.width / Screen.height) + 1f) / 2f * Screen.width;
        float y = (local.y / (local.z * tan) + 1f) / 2f * Screen.height;
        Line(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1} {2}", x, y, buttons));
    }

    void Click(Vector3 world)
    {
        Mouse(world, "left");
        Mouse(world);
    }

    BlockProperties Place(string block, Vector3 ground)
    {
        Mouse(ground);
        Line("click " + block);
        return central.selection.list.Single();
    }

    static List<float> Values(BlockProperties block) => block.properties.ToList();

    [Fact]
    public void ASelectedBlocksPanelShowsItsValuesAndASlotsChangeIsKeptInItsPropertiesThroughTheirRecord()
    {
        StartEditor();
        BlockProperties booster = Place("Booster", Vector3.zero);
        string screen = HostConsole.Screen();
        Assert.Contains("BlockTitle \"Booster\"", screen);
        Assert.Contains("Label \"Max velocity\"\n", screen.Replace("\r", ""));
        Assert.Contains("Number \"100\"", screen);
        Assert.Contains("Affect soapboxes [x]", screen);
        Assert.Contains("Affect objects [ ]", screen);

        Line("click Max velocity Plus");
        Line("click Affect objects");
        Assert.Equal(new List<float> { 0f, 110f, 20f, 1f, 1f }, Values(booster));
        Assert.Equal(110f, booster.GetComponent<Booster>().maxVelocity);
        Assert.True(booster.GetComponent<Booster>().affectObjects);

        // Each change is a step of the undo list, which keeps the block's record (BlockPropertyJSON) before and after
        // it: undone, the block and its panel take the earlier values back from it, redone the later ones.
        Line("LeftControl Z");
        Assert.Equal(new List<float> { 0f, 110f, 20f, 1f, 0f }, Values(booster));
        Assert.False(booster.GetComponent<Booster>().affectObjects);
        Assert.Contains("Affect objects [ ]", HostConsole.Screen());
        Line("LeftControl Z");
        Assert.Contains("Number \"100\"", HostConsole.Screen());
        Line("LeftControl LeftShift Z");
        Line("LeftControl LeftShift Z");
        Assert.Equal(new List<float> { 0f, 110f, 20f, 1f, 1f }, Values(booster));
        Assert.Contains("Number \"110\"", HostConsole.Screen());
        Assert.Contains("Affect objects [x]", HostConsole.Screen());

        // Another block's panel takes the inspector; the booster's comes back with its values.
        Place("NoteBlock", new Vector3(6f, 0f, 0f));
        Assert.DoesNotContain("Max velocity", HostConsole.Screen());
        Click(booster.transform.position);
        Assert.Contains("Number \"110\"", HostConsole.Screen());
    }

    [Fact]
    public void TheRoadsPieceTogglesKeepOnePieceOnAndTheBridgeShowsThePiecesThatAreOn()
    {
        StartEditor();
        BlockProperties road = Place("RoadABCD", Vector3.zero);
        var pieces = road.GetComponent<BlockEdit_RoadABCD_NEW>().blockPieces;
        Assert.Contains("Road A [x]", HostConsole.Screen());
        Assert.Contains("Road B [ ]", HostConsole.Screen());

        // The last piece on stays on.
        Line("click Road A");
        Assert.Contains("Road A [x]", HostConsole.Screen());
        Assert.Equal(new List<float> { 1f, 0f, 0f, 0f }, Values(road));

        Line("click Road B");
        Line("click Road A");
        Assert.Equal(new List<float> { 0f, 1f, 0f, 0f }, Values(road));
        Assert.Equal(new[] { false, true, false, false }, pieces.Select(piece => piece.activeSelf));
        Assert.Equal(new[] { 0f, 1f, 0f, 0f }, Enumerable.Range(0, 4).Select(road.bridge.GetFloatValue));
        Assert.Contains("Road A [ ]", HostConsole.Screen());
        Assert.Contains("Road B [x]", HostConsole.Screen());
    }

    [Fact]
    public void NoteBlocksShowTheirInstrumentByNameAndItsSlotGoesRoundTheInstruments()
    {
        StartEditor();
        BlockProperties note = Place("NoteBlock", Vector3.zero);
        Assert.Contains("Number \"Piano\"", HostConsole.Screen());

        Line("click Instrument Plus");
        Line("click Note Plus");
        Line("click Note Plus");
        Assert.Equal(new List<float> { 1f, 2f }, Values(note));
        Assert.Contains("Number \"Flute\"", HostConsole.Screen());
        Assert.Contains("Number \"2\"", HostConsole.Screen());

        // The slot goes round its range as a dial does, its ends one point: below Piano is one step short of the
        // last instrument.
        Line("click Instrument Minus");
        Line("click Instrument Minus");
        Assert.Equal(3, note.GetComponent<BlockEdit_NoteBlock>().instrument);
        Assert.Contains("Number \"Kazoo\"", HostConsole.Screen());
    }

    [Fact]
    public void ACheckpointStateBlockCountsAsACheckpointOnlyWhileItsToggleIsOn()
    {
        StartEditor();
        BlockProperties state = Place("StateBlock", Vector3.zero);
        var edit = state.GetComponent<BlockEdit_StateChangeActAsCheckpoint>();
        Assert.False(edit.checkpointScripts[0].gameObject.activeSelf);

        Line("click Act as checkpoint");
        Assert.True(state.isCheckpoint);
        Assert.True(edit.checkpointScripts[0].gameObject.activeSelf);
        Assert.True(edit.forcefieldMeshes[0].isCheckpoint);
        Assert.Same(edit.isCheckpointMaterial, edit.forcefieldMeshes[0].rend.sharedMaterial);
        Assert.Equal(new List<float> { 1f }, Values(state));

        Line("click Act as checkpoint");
        Assert.False(state.isCheckpoint);
        Assert.False(edit.checkpointScripts[0].gameObject.activeSelf);
        Assert.Same(state._renderer.sharedMaterial, edit.forcefieldMeshes[0].rend.sharedMaterial);
    }

    [Fact]
    public void TwoLogicGatesJoinedWithTheConnectorToolStayJoinedInTheirRecord()
    {
        StartEditor();
        BlockProperties first = Place("LogicGate", new Vector3(-4f, 0f, 0f));
        BlockProperties second = Place("LogicGate", new Vector3(4f, 0f, 4f));
        Connector_Base output = first.transform.Find("Output").GetComponent<Connector_Base>();
        Connector_Base input = second.transform.Find("Input").GetComponent<Connector_Base>();

        // The panel's one-input gate turns its second input off.
        Line("click Two inputs Minus");
        Run(0.1f);
        Assert.False(second.GetComponent<v16BallLogicBrain>().useTwoInputs);
        Assert.False(second.GetComponent<v16BallLogicBrain>().input2.gameObject.activeSelf);

        // The first gate's Output is taken with its panel's connect button, and joined to the second's Input with a
        // click on it.
        Click(first.transform.position);
        Line("click Output");
        Assert.Contains("Output [x]", HostConsole.Screen());
        Click(input.transform.position);
        Assert.Equal(new[] { (second.UID, 1) }, output.outgoingConnections.Select(c => (c.targetUID, c.connectorID)));
        Assert.Contains(second.UID, (string)first.GetValue(output.GetJsonKey(first.GetMainKeyBase())));

        Line("LeftControl Z");
        Assert.Empty(output.outgoingConnections);
        Line("LeftControl LeftShift Z");
        Assert.Equal(new[] { (second.UID, 1) }, output.outgoingConnections.Select(c => (c.targetUID, c.connectorID)));
        Click(first.transform.position);
        Assert.Contains("Output [ ]\n    Label \"Output\"\n    Number \"0\"\n    Button \"LogicGate\"", Panel());

        // Joined in the 3D view alone, from the second gate's Output to the first's Input.
        Click(second.transform.Find("Output").position);
        Click(first.transform.Find("Input").position);
        Assert.Equal(new[] { (first.UID, 1) }, second.transform.Find("Output").GetComponent<Connector_Base>().outgoingConnections.Select(c => (c.targetUID, c.connectorID)));
    }

    // The block panel's lines, indented from the panel.
    static string Panel()
    {
        string screen = HostConsole.Screen().Replace("\r", "");
        int start = screen.IndexOf("    BlockPanel\n");
        return string.Join("\n", screen.Substring(start).Split('\n').Skip(1).TakeWhile(line => line.StartsWith("      ")).Select(line => line.Substring(6)));
    }

    // In the race, the first gate's output leads to the second gate, which the first switches: on while an input of
    // the first is hit, off otherwise. Until the level files carry the blocks' values into the race
    // (the level files' issue), the gates take the values that the editor's records of them hold as the loader
    // will: their UIDs, properties and keyed values, then LoadProperties.
    [Fact]
    public void InTheRaceALogicGatesOutputSwitchesTheGateItsConnectorLeadsTo()
    {
        WinCompare.instance = new WinCompare.HighScores();
        PlayerManager.testMode = false;
        var lines = new List<string> { "Freeplay,Player", "" };
        foreach (int id in new[] { RaceScene.StartBlock, RaceScene.LogicGateBlock, RaceScene.LogicGateBlock })
        {
            string[] fields = Enumerable.Repeat("0", 49).ToArray();
            fields[7] = id.ToString();
            lines.Add(string.Join(",", fields));
        }
        Directory.CreateDirectory(LevelLoader.LevelsFolder);
        File.WriteAllLines(Path.Combine(LevelLoader.LevelsFolder, "Freeplay.zeeplevel"), lines);
        StartToMainMenu();
        Line("Return");
        Run(1.5f);
        Line("click Freeplay");
        Assert.True(Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null && GameMaster.instance.levelScriptableObject.GetChildCount() == 3, 300));

        BlockEdit_LogicGate[] gates = GameMaster.instance.levelScriptableObject.GetComponentsInChildren<BlockEdit_LogicGate>();
        for (int i = 0; i < gates.Length; i++)
        {
            BlockProperties gate = gates[i].properties2;
            gate.UID = "gate" + i;
            gate.properties = new List<float> { 0f, 1f, 0f, 25f, 0f, -25f, 25f, 0f };
        }
        BlockProperties first = gates[0].properties2, second = gates[1].properties2;
        first.SetValue("custom.connectedblock_gate0_0", "[{\"t\":\"gate1\",\"c\":1}]");
        first.LoadProperties();
        second.LoadProperties();
        Run(0.2f);
        Assert.False(second.gameObject.activeSelf);

        // A physics step with the soapbox in the first gate's input, as a contact gives it, and one after it.
        Collider soapbox = Object.FindObjectOfType<New_ControlCar>().GetComponent<Collider>();
        first.transform.Find("GateInput1").gameObject.SendMessage("OnTriggerStay", soapbox);
        Frames.Step();
        Assert.True(second.gameObject.activeSelf);
        Frames.Step();
        Assert.False(second.gameObject.activeSelf);
    }
}
