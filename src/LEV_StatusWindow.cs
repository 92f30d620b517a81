using TMPro;
using UnityEngine;

/// <summary>
/// The editor's status window: the counts of blocks, selected blocks and undo steps, and what the
/// last selected block is (its inspector name, place, turn, size and paint). It also keeps a copy
/// of the level data as it was at the last action.
/// </summary>
public class LEV_StatusWindow : MonoBehaviour
{
    public LEV_LevelEditorCentral central;

    public TextMeshProUGUI counts;

    public TextMeshProUGUI selected;

    public string lastActionLevelDataCopy;

    // After the frame's changes and the undo system's record of them.
    public void LateUpdate()
    {
        counts.text = "Blocks " + central.blocks.Count + ", selected " + central.selection.list.Count + ", undo step " + Mathf.Min(central.undoSystem.undoPosition, central.undoSystem.undoList.Count) + " of " + central.undoSystem.undoList.Count;
        BlockProperties block = central.selection.lastSelectedBlock;
        selected.text = block == null ? "" : (block.bridge != null ? block.bridge.localizedName : block.name)
            + " at " + block.transform.position + ", turned " + block.transform.eulerAngles + ", scale " + block.transform.localScale
            + ", paint " + (block.overrideBlockMaterial != null ? block.overrideBlockMaterial.name : "none");
    }
}
