/*
 * Drives the level editor through placed blocks and its tools, then checks block transforms, the
 * selection, the undo history and the medal-time checks. Each test enters the editor through
 * StartEditor, which stores the LEV_LevelEditorCentral in central; Mouse, Click, Drag and Place
 * all read its camera, so StartEditor must run first. Block positions and scales are compared as
 * their ToString text rather than as exact floats, and State folds a whole block into one string
 * so that undo and redo steps can be matched one by one.
 */
using System.Collections.Generic;
using System.Linq;
using Start;
using UnityEngine;
using Xunit;

// The level editor reached from the main menu and driven through its tools with keys, mouse lines and clicks.
public class EditorTests : GameTest
{
    /// <summary>
    /// Null until StartEditor sets it; every mouse helper below depends on it.
    /// </summary>
    LEV_LevelEditorCentral central;

    // From the start through the main menu's level editor screen into the editor.
    void StartEditor() => central = StartToEditor();

    // A mouse line at the screen point of a world point, through the editor camera.
    void Mouse(Vector3 world, string buttons = "") => MouseAt(central.cam, world, buttons);

    /// <summary>
    /// The left button goes down on the point and a plain mouse line at the same point lets it go,
    /// so a click is a press followed by a release.
    /// </summary>
    void Click(Vector3 world)
    {
        Mouse(world, "left");
        Mouse(world);
    }

    // The left button goes down on the world point, the mouse moves to the other with it held, and lets go.
    void Drag(Vector3 from, Vector3 to)
    {
        Mouse(from, "left");
        Mouse(to, "left");
        Mouse(to);
    }

    /// <summary>
    /// The mouse is moved to the ground point first, so the block clicked in the panel lands there.
    /// Single asserts that the new block is the only one selected, and throws on an empty or larger
    /// selection.
    /// </summary>
    BlockProperties Place(string block, Vector3 ground)
    {
        Mouse(ground);
        Line("click " + block);
        return central.selection.list.Single();
    }

    /// <summary>
    /// A deleted block is expected to stay as an inactive object rather than be destroyed, since
    /// undo brings the same instance back; a block without a paint override shows "-".
    /// </summary>
    static string State(BlockProperties block) => !block.gameObject.activeSelf ? "removed"
        : block.transform.position + " " + block.transform.eulerAngles + " " + block.transform.localScale + " " + (block.overrideBlockMaterial != null ? block.overrideBlockMaterial.name : "-");

    [Fact]
    public void APlacedBlockIsSelectedMovedTurnedScaledPaintedAndDeletedThenUndoneStepByStepAndRedone()
    {
        StartEditor();
        BlockProperties cube = Place("Cube", Vector3.zero);
        Assert.Equal(new Vector3(0f, 0.5f, 0f).ToString(), cube.transform.position.ToString());
        // Index 0 is the moment before placing and index 1 the placed block; every later step adds
        // one entry, so each index matches an undo step: eight entries for seven steps.
        var states = new List<string> { "removed", State(cube) };

        // Clicking nothing deselects, a step of its own.
        Click(new Vector3(5f, 0f, 5f));
        Assert.Empty(central.selection.list);
        states.Add(State(cube));
        Click(cube.transform.position);
        Assert.Equal(new[] { cube }, central.selection.list);

        // The drag starts beside the cube, on the gizmo, and moves 2.8 along x; snapping to the
        // grid step lands the cube on 3, not 2.8.
        Drag(new Vector3(1.5f, 0.5f, 0f), new Vector3(4.3f, 0.5f, 0f));
        Assert.Equal(new Vector3(3f, 0.5f, 0f).ToString(), cube.transform.position.ToString());
        states.Add(State(cube));
        // R turns the selection by 90 degrees about y.
        Line("R");
        Assert.Equal(90f, cube.transform.eulerAngles.y, 3);
        states.Add(State(cube));
        // ScaleUp100 doubles the scale, from 1 to 2.
        Line("click ScaleUp100");
        Assert.Equal(new Vector3(2f, 2f, 2f).ToString(), cube.transform.localScale.ToString());
        states.Add(State(cube));
        Line("click PaintTool");
        // In the paint tool a click picks the block to paint.
        Click(cube.transform.position);
        Line("click PaintRed");
        Assert.Equal("Red", cube.overrideBlockMaterial.name);
        Assert.Same(cube.overrideBlockMaterial, cube._renderer.sharedMaterial);
        states.Add(State(cube));
        Line("click EditTool");
        // Delete acts on the selection, so the cube is selected again in the edit tool first.
        Click(cube.transform.position);
        Line("click Delete");
        Assert.Empty(central.blocks);
        states.Add(State(cube));
        // Place, deselect, move, turn, scale, paint and delete make the seven steps.
        Assert.Contains("Blocks 0, selected 0, undo step 7 of 7", HostConsole.Screen());

        // Undo walks back from the second-to-last state down to index 0, "removed"; redo then
        // walks forward from index 1 to the end.
        for (int step = states.Count - 2; step >= 0; step--)
        {
            Line("LeftControl Z");
            Assert.Equal(states[step], State(cube));
        }
        Assert.Empty(central.blocks);
        for (int step = 1; step < states.Count; step++)
        {
            Line("LeftControl LeftShift Z");
            Assert.Equal(states[step], State(cube));
        }

        Line("click Menu");
        Line("click QuitToMenu");
        Assert.True(Frames.RunUntil(() => ActiveScene == "Main_Menu", 600));
    }

    [Fact]
    public void BlocksJoinTheSelectionUnderTheCursorWithShiftAndMoveTogether()
    {
        StartEditor();
        BlockProperties first = Place("Cube", new Vector3(-3f, 0f, 0f));
        BlockProperties second = Place("Cube", Vector3.zero);
        Assert.Equal(new[] { second }, central.selection.list);

        Mouse(first.transform.position);
        Line("LeftShift");
        // Shift adds the block under the cursor to the end of the selection list, keeping the
        // earlier block first.
        Assert.Equal(new[] { second, first }, central.selection.list);

        // The gizmo sits on the last selected block.
        Drag(first.transform.position + new Vector3(1.5f, 0f, 0f), first.transform.position + new Vector3(3.5f, 0f, 0f));
        // Both blocks move by the same 2 along x: first from -3 to -1, second from 0 to 2.
        Assert.Equal(new Vector3(-1f, 0.5f, 0f).ToString(), first.transform.position.ToString());
        Assert.Equal(new Vector3(2f, 0.5f, 0f).ToString(), second.transform.position.ToString());

        // A single undo returns both blocks, so a group move is one step.
        Line("LeftControl Z");
        Assert.Equal(new Vector3(-3f, 0.5f, 0f).ToString(), first.transform.position.ToString());
        Assert.Equal(new Vector3(0f, 0.5f, 0f).ToString(), second.transform.position.ToString());
    }

    [Fact]
    public void GizmoMovesSnapToTheGridStep()
    {
        StartEditor();
        BlockProperties cube = Place("Cube", Vector3.zero);

        // A 1.4 drag snaps to the nearest whole step, 1.
        Drag(new Vector3(1.5f, 0.5f, 0f), new Vector3(2.9f, 0.5f, 0f));
        Assert.Equal(new Vector3(1f, 0.5f, 0f).ToString(), cube.transform.position.ToString());

        Line("LeftControl X");
        Assert.Equal(0.5f, central.movementGizmo.gridXZ);
        Assert.Contains("GridXZ \"CTRL+X to cycle grid [2]\"", HostConsole.Screen());
        // With the 0.5 step a 0.7 drag snaps to 0.5, so the cube goes from 1 to 1.5.
        Drag(new Vector3(2.5f, 0.5f, 0f), new Vector3(3.2f, 0.5f, 0f));
        Assert.Equal(new Vector3(1.5f, 0.5f, 0f).ToString(), cube.transform.position.ToString());

    }

    [Fact]
    public void AButtonUnderThePointerShowsTheHoverColour()
    {
        StartEditor();
        // After the click the pointer stays on the button, so it keeps the hover colour.
        Line("click CycleGridR");
        LEV_CustomButton button = GameObject.Find("CycleGridR").GetComponent<LEV_CustomButton>();
        Assert.Equal(central.UI.hoverColor, button.buttonImage.color);
    }

    [Fact]
    public void ScaleStepsScaleABlockWithGlobalRotationOn()
    {
        StartEditor();
        BlockProperties cube = Place("Cube", Vector3.zero);
        // The toggle is switched on only around the scale step, then off again.
        Line("click GlobalRotationToggle");
        Line("click ScaleUp100");
        Line("click GlobalRotationToggle");
        Assert.Equal(new Vector3(2f, 2f, 2f).ToString(), cube.transform.localScale.ToString());
    }

    [Fact]
    public void UndoingADeleteBringsTheBlockBackWithItsPropertiesAndSelection()
    {
        StartEditor();
        BlockProperties road = Place("Road", new Vector3(4f, 0f, 4f));
        Line("R");
        Line("click ScaleDown100");
        Line("click PaintTool");
        Click(road.transform.position);
        Line("click PaintBlue");
        Line("click EditTool");
        Click(road.transform.position);
        string before = State(road), uid = road.UID;

        Line("click Delete");
        Assert.Empty(central.blocks);
        // Layer mask 1 is Unity's Default layer; the ray under the pointer hitting nothing within
        // 1000 shows the deleted block's collider is out of the physics scene.
        Ray ray = central.cam.ScreenPointToRay(Input.mousePosition);
        Assert.False(Physics.Raycast(ray.origin, ray.direction, out RaycastHit _, 1000f, 1));

        // Undo brings back the same object, with the same UID and its turn, half scale and blue
        // paint, and selects it again.
        Line("LeftControl Z");
        Assert.Equal(new[] { road }, central.blocks);
        Assert.Equal(before, State(road));
        Assert.Equal(uid, road.UID);
        Assert.Equal(new[] { road }, central.selection.list);
        Assert.Contains("Road at (4.00, 0.00, 4.00), turned (0.00, 90.00, 0.00), scale (0.50, 0.50, 0.50), paint Blue", HostConsole.Screen());
    }

    [Fact]
    public void MedalTimesAreValidOnlyWhenGoldIsFasterThanSilverAndSilverThanBronze()
    {
        StartEditor();
        LEV_SetGoldSilverBronze medals = Object.FindObjectOfType<LEV_SetGoldSilverBronze>();
        // Each type line fills a medal's seconds field; 30, 40 and 50 keep gold faster than silver
        // and silver faster than bronze.
        Line("type GoldSecond 30");
        Line("type SilverSecond 40");
        Line("type BronzeSecond 50");
        Assert.True(medals.allGood);
        Assert.Equal(30f, medals.goldTime);

        // Gold at 45 is slower than silver at 40, which breaks the order and shows the tip.
        Line("type GoldSecond 45");
        Assert.False(medals.allGood);
        Assert.Contains("Order must be", medals.allTip.text);
    }
}
