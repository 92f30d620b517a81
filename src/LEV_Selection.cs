using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using System.Linq;

// This one should (mostly) worry about selection and grabbing.

public partial class LEV_Selection : MonoBehaviour {
    public LEV_LevelEditorCentral central;

    public List<BlockProperties> list;

    public Material selectionMaterial;

    public UnityAction Action_BuildingClick;
    public UnityAction Action_NothingClick;

    public UnityEvent ThingsJustGotSelected;
    public UnityEvent ThingsJustGotDeselected;

    // The selection's average position, kept by ResetGrabAverage.
    public Vector3 averagePosition;

    public BlockProperties lastSelectedBlock => list.Count > 0 ? list.Last() : null;

    public void Awake() {
        Action_BuildingClick = new UnityAction(ClickBuilding);
        Action_NothingClick = new UnityAction(ClickNothing);
    }

    public void OnEnable() {
        // Just something we can call that automatically calculates the middle based on the currently selected stuff.
        CalculateMiddlePivot();
    }

    public void OnDisable() {
        central.blockGrab.ForceRelease();
        DeselectAllBlocks(false, null);
    }

    // After a block gets selected, we visualize it by slightly changing how it looks.
    // But what if the block already had this kinda material? 
    // Well, we can then 'ignore' that, and get a refernce to the one it had already, and put it back once deselected, rather than just the standard material.
    public void SelectionPaint(BlockProperties block) {
        block.PopulateDynamicSelectionMaterial();
        block.DynamicSelected(selectionMaterial);
    }

    // The exact opposite of the above thing's function.
    public void RestorePaint(BlockProperties block) {
        block.DynamicDeselected();
    }
    

    /// <summary>
    /// Clears the current selection without recording it, re-adds newSelection block by block, then
    /// records a single selection change comparing the old and new unique IDs.
    /// </summary>
    public void UndoRedoReselection(List<BlockProperties> newSelection) {
        // I should probably word it a bit better, but the gist is that the previous selection goes unselected, silently, AND THEN ALSO the new blocks get reselected, also silently.
        List<BlockProperties> oldListCopy = new List<BlockProperties>(list);
        
        DeselectAllBlocks(false, null);
        for (int i = 0; i < newSelection.Count; i++) {
            AddThisBlock(newSelection[i]);
        }

        BreakUndoLock(oldListCopy.Select(x => x.myID.uniqueID).ToList(), list.Select(x => x.myID.uniqueID).ToList(), "Undo/Redo");

        ResetGrabAverage();
    }

    /// <summary>
    /// Records a selection change only if the UID lists differ. Example: before [a,b], after [a,c]
    /// has equal lengths, so only the index-by-index pass notices that b is gone.
    /// </summary>
    public void BreakUndoLock(List<string> beforeUID, List<string> afterUID, string source) {
        // Look through all indexes!
        // Compare where they are!
        // Add changes where needed!
        // *Scripturient Sigh*

        // But first, make sure we're not about to add a 'selection-change' that actually isn't one... i suppose...
        bool hasChange = false;
        // Indices past the end of afterUID are skipped here; the length check below covers a
        // selection that shrank or grew.
        for (int i = 0; i < beforeUID.Count; i++) {
            if (i < afterUID.Count && afterUID[i] != beforeUID[i]) {
                hasChange = true;
                bool found = false;
                for(int j = 0; j < afterUID.Count; j++) {
                    if (beforeUID[i] == afterUID[j]) {
                        found = true; break;
                    }
                }
                // Old selection ended up nonexistant in new selction...
                if (found == false) {
                    // Called once for each old UID that is missing from the new list, with
                    // beforeUID on both sides.
                    central.undoSystem.ChangeType_wasSelection("keepPast", beforeUID, beforeUID, source, false, true);
                }
            }
        }

        // This bit doesn't work if it's the same length, so we still need the previous bit.
        if (afterUID.Count != beforeUID.Count) {
            hasChange = true;

            central.undoSystem.ChangeType_wasSelection("", beforeUID, afterUID, source, true, false);
        }

        if (hasChange == true) {
            // Runs only when a change was recorded, so an unchanged reselection never opens an
            // empty undo cluster.
            central.undoSystem.StartNewChangeCluster();
        }
    }
    

    // Because we can move multiple blocks at a time, there are multiple ways to calculate this kind of distance check.
    public float GetAverageSizeOfSelection() {
        float sum = 0f;
        for (int i = 0; i < list.Count; i++) {
            sum += (float)LEV_LevelEditorCentral.RoundToInt(list[i].transform.lossyScale.x*10);
        }
        sum /= list.Count;
        if (sum <= 0) {
            return 0.1f;
        }
        return sum;
    }
    public float GetSmallestSizeOfSelection() {
        float smallest = Mathf.Infinity;
        for (int i = 0; i < list.Count; i++) {
            float num = (float)LEV_LevelEditorCentral.RoundToInt(list[i].transform.lossyScale.x*10);
            if (num < smallest) {
                smallest = num;
            }
        }
        // Floors at 0.1 so callers never get zero. An empty list leaves Infinity, which is
        // returned.
        if (smallest <= 0.1f) return 0.1f;
        
        return smallest;
    }
    public float GetBiggestSizeOfSelection() {
        float largest = 0f;
        for (int i = 0; i < list.Count; i++) {
            float num = (float)LEV_LevelEditorCentral.RoundToInt(list[i].transform.lossyScale.x*10);
            if (num > largest) {
                largest = num;
            }
        }
        // An empty list leaves 0, so 0.1 is returned.
        if (largest <= 0.1f) return 0.1f;
        
        return largest;
    }
    /// <summary>
    /// scaleIterations picks the measure: 1 uses the biggest, 2 the smallest, any other value the
    /// average.
    /// </summary>
    public float GetActiveSizeOfSelection() {
        switch (central.blockGrab.scaleIterations) {
            case 1:
                return GetBiggestSizeOfSelection();
            case 2:
                return GetSmallestSizeOfSelection();
            default:
                return GetAverageSizeOfSelection();
        }
    }

    public Vector3 GetActiveSizeOfSelectionVector3() {
        return new Vector3(GetActiveSizeOfSelection(), GetActiveSizeOfSelection(), GetActiveSizeOfSelection());
    }


        


    public void DeselectAllBlocksFromButton() {
        // Records the full selection going to empty under "lock" before the list is cleared, so
        // the undo entry still has the old UIDs.
        central.undoSystem.ChangeType_wasSelection("lock", CenterFunctions.GetBlockUIDs(list), CenterFunctions.GetBlockUIDs(new()), "Deselect-All Button");

        DeselectAllBlocks(false, null);
        ThingsJustGotDeselected?.Invoke();

        central.undoSystem.StartNewChangeCluster();
    }

    /// <summary>
    /// Each block has Deselect called on it before the list is replaced, so no block is left
    /// showing as selected after a clear.
    /// </summary>
    public void DeselectAllBlocks(bool doWeNeedToBreakLock, string source) {
        if (doWeNeedToBreakLock == true) {
            central.undoSystem.ChangeType_wasSelection("lock", CenterFunctions.GetBlockUIDs(list), CenterFunctions.GetBlockUIDs(new()), source);
        }
		
        for (int i = 0; i < list.Count; i++) {
            list[i].objectSelectionToggle.Deselect();
        }
        list = new List<BlockProperties>();
    }
    
    public void ForceThingSelectedInvoke() {
        // So that certain scripts can, for sure, update.
        ThingsJustGotSelected?.Invoke();
    }

    /// <summary>
    /// Always resets to the default centre first. With a non-empty selection and forceDefault
    /// false, the pivot and gizmo then follow the last selected block.
    /// </summary>
    public void CalculateMiddlePivot(bool forceDefault = false) {
        central.repivotize.transform.position = LEV_LevelEditorCentral.defaultFirstCenter;
        central.repivotize.transform.rotation = Quaternion.identity;
        central.repivotize.alignedAxis = false;
        central.gizmoHolder.rotation = Quaternion.identity;

        if (forceDefault == false) {
            if (list.Count > 0) {
                central.repivotize.transform.position = list.Last().transform.position;

                central.repivotize.transform.rotation = list.Last().transform.rotation;
                central.repivotize.alignedAxis = true;
                central.gizmoHolder.rotation = list.Last().transform.rotation;
            }
        }
    }
    

    /// <summary>
    /// When onlyConcernGrabbedBlocks is true, index is ignored and every grabbed block is removed
    /// from the list without having Deselect called.
    /// </summary>
    public void RemoveBlockAt(int index, bool onlyConcernGrabbedBlocks, bool doesThisEvenNeedToBreakLock) {
        if (doesThisEvenNeedToBreakLock == true) {
            central.undoSystem.ChangeType_wasSelection("removeBlock", CenterFunctions.GetBlockUIDs(list), CenterFunctions.GetBlockUIDs(list), "removeBlock");
        }

        if (onlyConcernGrabbedBlocks == false) {
            list[index].objectSelectionToggle.Deselect();
            list.RemoveAt(index);
        }
        else {
            // Just remove their index
            for (int i = 0; i < list.Count; i++) {
                if (list[i].objectSelectionToggle.isGrabbed == true) {
                    list.RemoveAt(i);
                    // Steps back after RemoveAt so the element that shifted into slot i is checked
                    // as well.
                    i--;
                }
            }

        }
        central.selectionMenu.PreviewPoint_BreakCurrentStack();
        ThingsJustGotDeselected?.Invoke();
        ResetGrabAverage();
        CalculateMiddlePivot();
    }

    public void AddThisBlock(BlockProperties block) {
        // I didn't want to do it this way but this is the only way I know how to determine if it's something I wanna grey out or nah
        block.objectSelectionToggle.layerMask = block.objectSelectionToggle.layerMask2d;

        list.Add(block);

        PaintPreview.repickFinalText = false;
        central.selectionMenu.PreviewPoint_BreakCurrentStack();

        // Because Prop in Selection Menu was dumb and wouldn't update itself in time
        central.selectionMenu.UpdateProps();

        ResetGrabAverage();
    }

    public void RegisterManualSelectionBreakLock(List<string> selectionUIDs_before, List<string> selectionUIDs_after) {
        BreakUndoLock(selectionUIDs_before, selectionUIDs_after, "Manual Selection");
    }
    

    /// <summary>
    /// Paint mode runs its pending layer logic and paint press before the grab is released and the
    /// selection is cleared.
    /// </summary>
    public void ClickNothing() {
        // Force paint logic
        if (PaintPreview.paintMode != PaintPreview.PaintModes.none) {
            central.paintStuff.paintPreview.LayerWaitLogic();
        }

        if (PaintPreview.paintMode != PaintPreview.PaintModes.none) {
            central.paintStuff.paintPreview.PressPaintButton(true, false);
        }

        // In case something's possibly still being grabbed that shouldabeenabeen
        central.blockGrab.ForceRelease();
        
        // This wont record an undo when it shouldn't I hope!
        DeselectAllBlocks(list.Count > 0 && central.input.hovering == false && central.blockGrab.hovering == false && (LEV_LevelEditorCentral.current_activeTool == LEV_LevelEditorCentral.Tool.edit || LEV_LevelEditorCentral.current_activeTool == LEV_LevelEditorCentral.Tool.nature), "Clicked Nothing");
        CalculateMiddlePivot();

        if (PaintPreview.paintMode != PaintPreview.PaintModes.none) {
            central.paintStuff.paintPreview.DisableView();
        }
    }

    public void ClickBuilding() {
        // Literally just ignore this case so we dont awkwardly clear our selection when we try to repaint something
        if (PaintPreview.paintMode != PaintPreview.PaintModes.none) {
            return;
        }


        if (central.pressingLeftMouse == true) {
            // Trims a multi-selection down to its first block when a plain click lands outside any
            // gizmo. The loop repeats in case a duplicate of the first entry remains.
            if (list.Count > 1 && central.input.shift == false && central.blockGrab.leftControl.isHeld == false && central.blockGrab.hovering == false && central.input.hovering == false) {
                // In the rare case the same bock has been registered more than once
                do {
                    list.RemoveRange(1, list.Count - 1);
                }
                while (list.Count > 1 && list[1] == list[0]);
            }

            // Logic about shift-adding or subtracting things to a selection.
            if ((central.input.shift == false) && (central.blockGrab.leftControl.isHeld == false) && (central.blockGrab.hovering == false)) {
                // A plain click replaces the whole selection with the block under the cursor and
                // resets that block's layer count to -1.
                list = new List<BlockProperties>() {
                    central.selectionMenu.previousPeakBlock
                };
                central.selectionMenu.previousPeakBlock.previousLayerCount = -1;
            }
            else if ((central.input.shift == true) || (central.blockGrab.leftControl.isHeld == true)) {
                // In the rare case the same bock has been registered more than once
                do {
                    list.RemoveAt(list.Count - 1);
                }
                while (list.Count > 0 && list.Last() == central.selectionMenu.previousPeakBlock);

                LEV_LevelEditorCentral.RemoveDuplicatesFrom(list);

                // Returns early, so a modifier click skips the grab average and pivot
                // recalculation.
                return;
            }
            if (list.Contains(central.selectionMenu.previousPeakBlock) == false) {
                list.Add(central.selectionMenu.previousPeakBlock);
            }

            ResetGrabAverage();
            CalculateMiddlePivot();

        }
    }

    /// <summary>
    /// Both the real and editor positions are shifted by minus translation.
    /// </summary>
    public void TranslatePositions(Vector3 translation) {
        for (int i = 0; i < list.Count; i++) {
            list[i].myRealPosition -= translation;
            list[i].myEditorPosition -= translation;
        }
    }

    public void ResetGrabAverage() {
        averagePosition = Vector3.zero;
        if (list.Count == 0) {
            return;
        }
        for (int i = 0; i < list.Count; i++) {
            averagePosition += list[i].transform.position;
        }
        averagePosition /= list.Count;
    }
}
