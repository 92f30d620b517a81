using System.Collections.Generic;
using System.Linq;
using Start;
using UnityEngine;
using Xunit;

// The level editor's block panels: a placed block selected shows its values in the inspector's slots, a slot's
// change goes to the block's properties and through the level file, and logic gates are joined with the connector
// tool and act on each other in the race.
public class BlockEditTests : GameTest
{
    LEV_LevelEditorCentral central;

    void StartEditor() => central = StartToEditor();

    // A mouse line at the screen point of a world point, through the editor camera.
    void Mouse(Vector3 world, string buttons = "") => MouseAt(central.cam, world, buttons);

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

    // The file name typed into the open save or load panel, then confirmed.
    void SaveOrLoad(string fileName)
    {
        Line("type FileName " + fileName);
        Line("click SaveLoadFile");
        Line("click ConfirmYes");
        Line("click ExitSaveMenu");
    }

    [Fact]
    public void ASelectedBlocksPanelShowsItsValuesAndASlotsChangeIsKeptInItsPropertiesThroughASaveAndLoad()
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

        // Saved and loaded again through the save and load panel, the booster is a new block with the changed values.
        Line("click Save");
        SaveOrLoad("Levels/Boost");
        Line("click Load");
        SaveOrLoad("Levels/Boost.json");
        Assert.True(booster == null);
        booster = central.blocks.Single();
        Assert.Equal(new List<float> { 0f, 110f, 20f, 1f, 1f }, Values(booster));
        Assert.True(booster.GetComponent<Booster>().affectObjects);

        // Another block's panel takes the inspector; the booster's comes back with its values.
        Place("NoteBlock", new Vector3(6f, 0f, 0f));
        Assert.DoesNotContain("Max velocity", HostConsole.Screen());
        Click(booster.transform.position);
        Assert.Contains("Number \"110\"", HostConsole.Screen());
        Assert.Contains("Affect objects [x]", HostConsole.Screen());
    }

    // The writeable sign's own (v18) panel: its input slot shows the sign's text, and a text typed into it is the
    // sign's keyed value and its sign's text, through a save and load.
    [Fact]
    public void TextTypedIntoTheSignsPanelIsItsKeyedValueThroughASaveAndLoad()
    {
        StartEditor();
        BlockProperties sign = Place("Sign", Vector3.zero);
        Assert.Contains("SignText [input \"Sign\"]", HostConsole.Screen());

        Line("type SignText Hello, world");
        Assert.Equal("Hello, world", sign.modIOPropertyData.stringValues["custom.writeablesign"]);
        Assert.Equal("Hello, world", sign.GetComponentInChildren<TMPro.TextMeshPro>().text);

        Line("click Save");
        SaveOrLoad("Levels/Sign");
        Line("type SignText Not saved");
        Line("click Load");
        SaveOrLoad("Levels/Sign.json");
        sign = central.blocks.Single();
        Assert.Equal("Hello, world", sign.modIOPropertyData.stringValues["custom.writeablesign"]);
        Assert.Equal("Hello, world", sign.GetComponentInChildren<TMPro.TextMeshPro>().text);
        Click(sign.transform.position);
        Assert.Contains("SignText [input \"Hello, world\"]", HostConsole.Screen());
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
    }

    // The block panel's lines, indented from the panel.
    static string Panel()
    {
        string screen = HostConsole.Screen().Replace("\r", "");
        int start = screen.IndexOf("    BlockPanel\n");
        return string.Join("\n", screen.Substring(start).Split('\n').Skip(1).TakeWhile(line => line.StartsWith("      ")).Select(line => line.Substring(6)));
    }

    // Two gates joined in the 3D view alone and raced from the editor: in the race they stand where they were placed,
    // and the first gate's output switches the second, on while an input of the first is hit, off otherwise. Back in
    // the editor they are still joined.
    [Fact]
    public void InTheRaceALogicGatesOutputSwitchesTheGateItsConnectorLeadsTo()
    {
        StartEditor();
        Place("Start", new Vector3(0f, 0f, -8f));
        BlockProperties first = Place("LogicGate", new Vector3(-4f, 0f, 0f));
        Line("click Two inputs Minus");
        BlockProperties second = Place("LogicGate", new Vector3(4f, 0f, 4f));
        string firstUID = first.UID, secondUID = second.UID;
        List<Vector3> places = central.blocks.Select(b => b.transform.position).ToList();
        Click(first.transform.Find("Output").position);
        Click(second.transform.Find("Input").position);

        Line("click TestMap");
        Assert.True(Frames.RunUntil(() => ActiveScene == RaceScene.Name && GameMaster.instance != null && GameMaster.instance.levelScriptableObject.GetChildCount() == 3, 300));
        BlockProperties[] blocks = GameMaster.instance.levelScriptableObject.GetComponentsInChildren<BlockProperties>();
        Assert.Equal(places, blocks.Select(b => b.transform.position));
        first = blocks.Single(b => b.UID == firstUID);
        second = blocks.Single(b => b.UID == secondUID);
        Run(0.2f);
        Assert.False(second.gameObject.activeSelf);

        // A physics step with the soapbox in the first gate's input, as a contact gives it, and one after it.
        Collider soapbox = Object.FindObjectOfType<New_ControlCar>().GetComponent<Collider>();
        first.transform.Find("GateInput1").gameObject.SendMessage("OnTriggerStay", soapbox);
        Frames.Step();
        Assert.True(second.gameObject.activeSelf);
        Frames.Step();
        Assert.False(second.gameObject.activeSelf);

        Line("Escape");
        Line("click Quit");
        Assert.True(Frames.RunUntil(() => ActiveScene == "006_LevelEditor" && Object.FindObjectOfType<LEV_LevelEditorCentral>() != null, 300));
        Frames.Step();
        first = Object.FindObjectOfType<LEV_LevelEditorCentral>().blocks.Single(b => b.UID == firstUID);
        Assert.Equal(new[] { (secondUID, 1) }, first.transform.Find("Output").GetComponent<Connector_Base>().outgoingConnections.Select(c => (c.targetUID, c.connectorID)));
    }
}
