using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The editor's undo history. Selection changes gather in the current cluster until a new cluster
/// is started. Block changes (placed, moved, turned, scaled, painted, removed) are found after each
/// frame by comparing the blocks with their last recorded properties, and make one step; while
/// stabilizer mode is on (during a gizmo drag) clusters stay open and block changes wait, so a whole
/// drag is one step. Ctrl+Z undoes the last step and Ctrl+Shift+Z redoes it (Ctrl+Y cycles the gizmo's
/// Y grid).
/// </summary>
public class LEV_UndoSystem : MonoBehaviour
{
    public LEV_LevelEditorCentral central;

    public List<Change_Collection> undoList = new List<Change_Collection>();

    /// <summary>
    /// How many steps of undoList are done; the steps after it were undone and can be redone.
    /// </summary>
    public int undoPosition;

    public Change_Collection currentCluster;

    public bool stabilizerMode;

    // Each block's properties as last recorded (BlockPropertyJSON, written as the level files write it, with its
    // keyed values), the selection then, and whether
    // a step is being applied (its reselection is no new step).
    private Dictionary<BlockProperties, string> recordedStates = new Dictionary<BlockProperties, string>();
    private List<string> recordedSelection = new List<string>();
    private bool applying;

    public void SetStabilizerMode(bool on)
    {
        stabilizerMode = on;
    }

    /// <summary>
    /// Records a selection change in the current cluster. keepPast keeps the cluster's earlier
    /// before-selection, and a "lock" change closes the cluster at once.
    /// </summary>
    public void ChangeType_wasSelection(string changeName, List<string> beforeUIDs, List<string> afterUIDs, string source, bool recordAfter = true, bool keepPast = false)
    {
        if (applying)
        {
            return;
        }
        if (currentCluster == null)
        {
            currentCluster = new Change_Collection
            {
                changeType = Change_Collection.ChangeType.selection,
                selectionOnly = true,
                beforeSelectionUIDs = new List<string>(beforeUIDs),
                afterSelectionUIDs = new List<string>(beforeUIDs),
                changeList = new List<Change_Single>()
            };
        }
        else if (!keepPast)
        {
            currentCluster.beforeSelectionUIDs = new List<string>(beforeUIDs);
        }
        if (recordAfter)
        {
            currentCluster.afterSelectionUIDs = new List<string>(afterUIDs);
        }
        currentCluster.source = source;
        if (changeName == "lock")
        {
            StartNewChangeCluster();
        }
    }

    public void StartNewChangeCluster()
    {
        if (stabilizerMode || currentCluster == null)
        {
            return;
        }
        AddStep(currentCluster);
        currentCluster = null;
    }

    /// <summary>
    /// A new step drops the undone steps after the current position.
    /// </summary>
    private void AddStep(Change_Collection step)
    {
        undoPosition = Mathf.Min(undoPosition, undoList.Count);
        undoList.RemoveRange(undoPosition, undoList.Count - undoPosition);
        undoList.Add(step);
        undoPosition = undoList.Count;
    }

    /// <summary>
    /// Forgets the history (the blocks were replaced by a loaded level): the blocks as the frame
    /// ends are where it starts again.
    /// </summary>
    public void ClearHistory()
    {
        undoList.Clear();
        undoPosition = 0;
        currentCluster = null;
        recordedStates = null;
    }

    public void Update()
    {
        if (central.input.inputLocked || central.input.lockedByInputmode || !Input.GetKey(KeyCode.LeftControl))
        {
            return;
        }
        if (Input.GetKeyDown(KeyCode.Z) && Input.GetKey(KeyCode.LeftShift))
        {
            Redo();
        }
        else if (Input.GetKeyDown(KeyCode.Z))
        {
            Undo();
        }
    }

    public void LateUpdate()
    {
        if (stabilizerMode)
        {
            return;
        }
        Dictionary<BlockProperties, string> states = BlockStates();
        recordedStates = recordedStates ?? states;
        List<Change_Single> changes = new List<Change_Single>();
        foreach (KeyValuePair<BlockProperties, string> state in states)
        {
            if (!recordedStates.TryGetValue(state.Key, out string before))
            {
                changes.Add(new Change_Single { before = "inactive", after = "active", theBlock = state.Key });
            }
            else if (before != state.Value)
            {
                changes.Add(new Change_Single { before = before, after = state.Value, theBlock = state.Key });
            }
        }
        // A destroyed block can't come back, so only blocks taken out of the level count as removed.
        foreach (BlockProperties block in recordedStates.Keys)
        {
            if (block != null && !states.ContainsKey(block))
            {
                changes.Add(new Change_Single { before = "active", after = "inactive", theBlock = block });
            }
        }
        List<string> selection = CenterFunctions.GetBlockUIDs(central.selection.list);
        if (changes.Count > 0)
        {
            AddStep(new Change_Collection
            {
                changeType = Change_Collection.ChangeType.block,
                source = "Blocks",
                beforeSelectionUIDs = recordedSelection,
                afterSelectionUIDs = selection,
                changeList = changes
            });
        }
        recordedStates = states;
        recordedSelection = selection;
    }

    public void Undo()
    {
        undoPosition = Mathf.Min(undoPosition, undoList.Count);
        if (undoPosition == 0)
        {
            return;
        }
        undoPosition--;
        Apply(undoList[undoPosition], true);
    }

    public void Redo()
    {
        if (undoPosition >= undoList.Count)
        {
            return;
        }
        undoPosition++;
        Apply(undoList[undoPosition - 1], false);
    }

    /// <summary>
    /// Puts the step's blocks back as they were before it (undo) or after it, then its selection.
    /// </summary>
    private void Apply(Change_Collection step, bool undo)
    {
        central.movementGizmo.GoOutOfGModeByCtrlZY();
        stabilizerMode = false;
        applying = true;
        IEnumerable<Change_Single> changes = undo ? Enumerable.Reverse(step.changeList) : step.changeList;
        foreach (Change_Single change in changes)
        {
            string state = undo ? change.before : change.after;
            if (change.WasAdded() || change.WasRemoved())
            {
                change.theBlock.gameObject.SetActive(state == "active");
                central.blocks.Remove(change.theBlock);
                if (state == "active")
                {
                    central.blocks.Add(change.theBlock);
                }
            }
            else
            {
                change.theBlock.LoadProperties_v15(JsonConvert.DeserializeObject<BlockPropertyJSON>(state), true);
            }
        }
        List<string> uids = undo ? step.beforeSelectionUIDs : step.afterSelectionUIDs;
        central.selection.UndoRedoReselection(uids.Select(uid => central.blocks.Find(block => block.UID == uid)).Where(block => block != null).ToList());
        central.selection.CalculateMiddlePivot();
        recordedStates = BlockStates();
        recordedSelection = CenterFunctions.GetBlockUIDs(central.selection.list);
        applying = false;
    }

    private Dictionary<BlockProperties, string> BlockStates()
    {
        Dictionary<BlockProperties, string> states = new Dictionary<BlockProperties, string>();
        foreach (BlockProperties block in central.blocks)
        {
            if (block != null && block.gameObject.activeSelf)
            {
                states[block] = JsonConvert.SerializeObject(new BlockPropertyJSON
                {
                    position = block.transform.position,
                    eulerAngles = block.transform.eulerAngles,
                    localScale = block.transform.localScale,
                    properties = block.properties,
                    blockID = block.blockID,
                    UID = block.UID,
                    paint = block.overrideBlockMaterial != null ? block.overrideBlockMaterial.name : "",
                    modIOPropertyData = block.modIOPropertyData
                });
            }
        }
        return states;
    }
}
