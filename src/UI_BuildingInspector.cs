using UnityEngine;

/// <summary>
/// The inspector of the block being edited: it follows the selection and shows the last selected
/// block's panel; a refresh reloads that block's values into it.
/// </summary>
public class UI_BuildingInspector : MonoBehaviour
{
    public static UI_BuildingInspector instance;

    public LEV_LevelEditorCentral central;

    public LEV_InspectorGUICreator inspectorGUICreator;

    public BlockProperties currentBlock;

    public BlockEdit currentBlockEdit;

    public void Awake()
    {
        instance = this;
    }

    public void Update()
    {
        BlockProperties block = central.selection.lastSelectedBlock;
        if (block == currentBlock)
        {
            return;
        }
        currentBlock = block;
        currentBlockEdit = BlockEdit.selected = block != null ? block.GetBlockEdit() : null;
        inspectorGUICreator.CreateGUI(block);
    }

    public void Refresh()
    {
        if (currentBlockEdit != null)
        {
            currentBlockEdit.LoadProperties();
        }
    }
}
