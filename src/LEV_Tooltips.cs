/*
 * Chooses a context help line for the editor's tooltip label every frame while
 * c.LEV_tooltipsEnabled is true, and blanks the label otherwise. ToggleToolTips, run at Start,
 * either registers the label in LEV_LevelEditorCentral.tooltips or clears that reference. Update
 * writes to the same text in a fixed order, so later checks override earlier ones: the
 * duplicate-ID warning returns early, then come the edit-tool hints, then the paint, nature,
 * repivot or shift/ctrl hints, then test-map messages, and last the ID iterator line. GetTrans
 * formats each message and also sets the font size.
 */
using UnityEngine;
using TMPro;
using System.Linq;

public class LEV_Tooltips : MonoBehaviour {
    public LEV_LevelEditorCentral central;
    public TextMeshProUGUI tooltip;
    public int previousResolution;
    public int previousTool;
    public int lastSelectionCount;
    public bool lastGrabState;

    // Start is called before the first frame update
    public void Start() {
        ToggleToolTips();
    }



    /// <summary>
    /// Font size scales with the width relative to 1920: 1920 gives 30, 1600 (0.83) gives 20, and
    /// 1280 (0.67) gives 15. GetTrans sets the size again whenever it runs.
    /// </summary>
    public void UpdateTextSize() {
        tooltip.fontSize = 30;

        if (Screen.currentResolution.width / 1920f < 0.8f) {
            tooltip.fontSize = 15;
        }
        else if (Screen.currentResolution.width / 1920f < 0.9f) {
            tooltip.fontSize = 20;
        }
    }

    public void ToggleToolTips() {
        if (c.LEV_tooltipsEnabled == true) {
            tooltip.text = "";
            LEV_LevelEditorCentral.tooltips = tooltip;

            previousResolution = Screen.currentResolution.width;

            UpdateTextSize();
        }
        else {
            LEV_LevelEditorCentral.tooltips = null;

            tooltip.text = "";
        }
    }

    /// <summary>
    /// Puts "■ " in front of each line and keeps the line breaks, for example "A\nB" becomes "■ A
    /// \n■ B" with no trailing break.
    /// </summary>
    public string GetTrans(string translation) {
        string[] lines = translation.Split('\n');
        string stringBuild = "";

        for (int i = 0; i < lines.Length; i++) {
            stringBuild += "■ " + lines[i] + ((i == lines.Length - 1) ? "" : " \n");
        }


        int fontSize = 15;

        // Only exact widths of 1920 and 1280 get larger text; every other width gets 15.
        switch (Screen.currentResolution.width) {
            case 1920:
                fontSize = 25;
                break;
            case 1280:
                fontSize = 20;
                break;
            default:
                fontSize = 15;
                break;
        }


        tooltip.fontSize = fontSize;


        return stringBuild;
    }


    // Update is called once per frame
    public void Update() {
        if (c.LEV_tooltipsEnabled == true) {
            // The text is resized only on frames where the width has changed since the last check.
            if (previousResolution != Screen.currentResolution.width) {
                UpdateTextSize();
                previousResolution = Screen.currentResolution.width;
            }

            // While the duplicate-ID warning is active, nothing below runs. Comparing against the
            // already-built text means the label is only rewritten once.
            if (LEV_LevelEditorCentral.litterBugIterator >= 1) {
                if (LEV_LevelEditorCentral.current_litterBug == GetTrans("Uh oh! These two overlapping blocks have the same ID! They need to be two different ID's for the level file to make complete sense! \nFix this by going \n1. Selecting the block with the below ID \n2. Opening the Object Menu \n3. Clicking the Dice Button to change the ID. \nYour level will not save until this issue is resolved.")) {
                    // Resetting these trackers makes the selection and grab hints compare against
                    // fresh values once the warning is gone.
                    lastSelectionCount = 0;
                    lastGrabState = false;
                    return;
                }
                else {
                    LEV_LevelEditorCentral.current_litterBug = GetTrans("Uh oh! These two overlapping blocks have the same ID! They need to be two different ID's for the level file to make complete sense! \nFix this by going \n1. Selecting the block with the below ID \n2. Opening the Object Menu \n3. Clicking the Dice Button to change the ID. \nYour level will not save until this issue is resolved.");

                    tooltip.text = LEV_LevelEditorCentral.current_litterBug;
                    tooltip.color = CenterFunctions.HTMLToColor("FFFFFF");
                    lastSelectionCount = 0;
                    lastGrabState = false;
                    return;
                }
            }

            // While shift or ctrl is held with nothing grabbed, a placeholder object is made so
            // that the checks below, which read current_blockGrabbing.myID, have an object to
            // read. Once one exists, no further placeholder is made.
            if (LEV_LevelEditorCentral.current_blockGrabbing == null && (central.blockGrab.leftControl.isHeld == true || central.input.shift == true)) {
                LEV_LevelEditorCentral.current_blockGrabbing = new GameObject { name = "This Is A Tooltip GameObject You Shouldn't See This Bug Happen Also You Should Try Poozle" }.AddComponent<BlockProperties>();
                LEV_LevelEditorCentral.current_blockGrabbing.coreSpawnData = new TileSpawnData {
                    Rotation = Vector3.zero,
                    Scale = Vector3.one
                };
            }
            // Tooltips
            if (LEV_LevelEditorCentral.current_activeTool == LEV_LevelEditorCentral.Tool.edit) {
                // These idle hints need no hover, no hold and an empty selection. When a brush is
                // set and either preset has a value, the text is left as it was.
                if ((central.blockGrab.hovering == false && central.blockGrab.holding == false && central.input.hovering == false && central.selection.list.Count == 0)) {
                    if (central.presetter.brush == null) {
                        tooltip.text = GetTrans("Select a brush or preset below!");
                    }
                    else if (central.paintStuff.activeColorPreset.val == "" && central.paintStuff.activeTexturePreset.val == "") {
                        tooltip.text = GetTrans("Hover over a block to see a gizmo appear!\nClick on a block to select it!\nSelect a bunch of blocks and hover over one again!\nClick and hold + drag on a handle to manipulate them!");
                    }
                }
                else {
                    // This runs only when the selection size changes, so the grab hint below is
                    // not overwritten every frame. For example, going from 0 to 2 selected shows
                    // the release hint once.
                    if (lastSelectionCount != central.selection.list.Count) {
                        if (central.selection.list.Count > 1) {
                            tooltip.text = GetTrans("Release when you're done with your selection.\nHold shift or left-Ctrl to cancel the last selected block, and uncheck it.\nNow you can start moving them!");
                        }
                        else if (central.selection.list.Count == 1) {
                            tooltip.text = GetTrans("Hold shift or left-Ctrl to add to your selection!\nNow you can start moving them!");
                        }
                        else {
                            tooltip.text = "";
                        }
                        lastSelectionCount = central.selection.list.Count;
                    }


                    // Only changes of the hover-or-hold state rewrite the text. If both this and
                    // the selection check fire in the same frame, the grab hint wins because it
                    // comes later.
                    if (lastGrabState != (central.blockGrab.hovering == true || central.blockGrab.holding == true)) {
                        if (central.blockGrab.hovering == true || central.blockGrab.holding == true) {
                            tooltip.text = GetTrans("Left-Click and drag to move around the position/rotation/scale of your selection!\nHold left-Shift for precision!");
                        }
                        else {
                            tooltip.text = "";
                        }
                        lastGrabState = central.blockGrab.hovering == true || central.blockGrab.holding == true;
                    }
                }
            }
            

            // The paint and nature hints are rewritten every frame, whatever came before.
            if (LEV_LevelEditorCentral.current_activeTool == LEV_LevelEditorCentral.Tool.paint) {
                if (central.selection.list.Count == 0) {
                    tooltip.text = GetTrans("Select a brush or preset below! If you've already selected one, hover over a bocc!");
                }
                else {
                    tooltip.text = GetTrans("Now you can edit your selection's colors + textures! Just press a button below!");
                }
                previousTool = 2;
            }
            else if (LEV_LevelEditorCentral.current_activeTool == LEV_LevelEditorCentral.Tool.nature) {
                tooltip.text = GetTrans("Shoot around and Terrain-Generate! Each mode has extra settings!");
                previousTool = 3;
            }
            else if (central.mypivot.repivotHovering > 0) {
                // With the edit tool active this chain runs as well, so the repivot or shift/ctrl
                // text below can replace the edit hints above.
                tooltip.text = GetTrans("Double-Click to reset your repivot, hold to move it freely.");
            }
            // We're doing multi-selecting by hand!
            else {
                if (central.input.shift == true || central.blockGrab.leftControl.isHeld == true) {
                    if (central.mypivot.hovering == true || central.mypivot.frame == 1) {
                        tooltip.text = "";
                    }
                    else if (central.mypivot.repivotHovering == 0) {
                        // A grabbed block whose ID is -1 gets the unselect wording; any other ID
                        // gets the add wording.
                        if (LEV_LevelEditorCentral.current_blockGrabbing.myID.ID == -1) {
                            tooltip.text = GetTrans("Hold SHIFT/CTRL to unselect this block for some reason for some reason for some reason for some reason!");
                        }
                        else {
                            tooltip.text = GetTrans("Hold SHIFT/CTRL to add this block to your selection for some reason for some reason for some reason for some reason!");
                        }
                    }
                }
                else {
                    if (central.blockGrab.hovering == false && central.blockGrab.holding == false && central.mypivot.repivotHovering == 0) {
                        // The build-again hint needs the same block grabbed as on the previous
                        // check, not the default tile, and not already grabbed by the selection.
                        // It is blanked while the pivot frame count is above zero.
                        if (LEV_LevelEditorCentral.previousblockGrabbing != null && LEV_LevelEditorCentral.previousblockGrabbing == LEV_LevelEditorCentral.current_blockGrabbing && LEV_LevelEditorCentral.current_blockGrabbing != LEV_LevelEditorCentral.defaultTilespawn.GetComponent<BlockProperties>() && LEV_LevelEditorCentral.previousblockGrabbing.objectSelectionToggle.isGrabbed == false) {
                            tooltip.text = GetTrans("Hold SHIFT/CTRL to build with the same block once more!");
                            if (central.mypivot.frame > 0) {
                                tooltip.text = "";
                            }
                        }
                        else if (central.selection.list.Count == 0 && LEV_LevelEditorCentral.previousblockGrabbing != null && LEV_LevelEditorCentral.current_blockGrabbing != LEV_LevelEditorCentral.defaultTilespawn.GetComponent<BlockProperties>()) {
                            tooltip.text = GetTrans("You can also just select blocks like usual!");
                        }
                    }
                    else if (central.mypivot.repivotHovering == 0 && (central.mypivot.hovering == true || central.mypivot.frame == 1)) {
                        tooltip.text = "";
                    }
                }
            }

            
            // Out-of-the-way thingies
            if (LEV_LevelEditorCentral.current_TestMapState != LEV_LevelEditorCentral.TestMapState.none) {
                // Any test state overrides the tool hints, and continuous testing replaces even
                // this line with the save reminder.
                tooltip.text = GetTrans("The level is being tested now!");
                
                if (LEV_LevelEditorCentral.current_TestMapState == LEV_LevelEditorCentral.TestMapState.testingInContinuous) {
                    tooltip.text = GetTrans("The level needs to be saved before you can test again or switch levels.");
                }

            }


            // Change based on iterator thingy
            if (LEV_LevelEditorCentral.current_blockGrabbing.myID.ID > -1) {
                // The position shown is one-based, for example an IDIterator of 2 with 10 IDs
                // reads "3/10".
                tooltip.text = GetTrans("Iterator Position: " + (LEV_LevelEditorCentral.current_blockGrabbing.myID.IDIterator + 1).ToString() + "/" + central.allBlockIDs.Count.ToString() + ".\nBlocks with the below ID will \nlight-up on hover!");
            }

            if (LEV_LevelEditorCentral.current_blockGrabbing.myID.IDIterator == -1) {
                // An IDIterator of -1 clears the label last of all, even over the test-map
                // messages.
                tooltip.text = "";
            }
        }
        else {
            // With tooltips off, the label is blanked every frame.
            tooltip.text = "";
        }
    }
}
