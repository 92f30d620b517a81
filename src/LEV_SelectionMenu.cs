using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The selection panel: the block peeked under the cursor, the stack of blocks peeked through, and
/// the selected blocks it shows. With Shift or left Ctrl held and the left button up, the block under
/// the cursor joins the selection (a click with them held takes the last one out again).
/// </summary>
public class LEV_SelectionMenu : MonoBehaviour
{
    public LEV_LevelEditorCentral central;

    public BlockProperties previousPeakBlock;

    public List<BlockProperties> previewStack = new List<BlockProperties>();

    public List<BlockProperties> props = new List<BlockProperties>();

    public void Update()
    {
        LEV_ClickScript click = central.click;
        BlockProperties peeked = click.isHoveringBuilding ? click.hoveredBuilding.GetComponentInParent<BlockProperties>() : null;
        if (peeked != null && (central.input.shift || central.blockGrab.leftControl.isHeld) && !central.pressingLeftMouse && !central.selection.list.Contains(peeked))
        {
            central.selection.AddThisBlock(peeked);
            central.selection.CalculateMiddlePivot();
        }
        previousPeakBlock = peeked;
    }

    public void PreviewPoint_BreakCurrentStack()
    {
        previewStack.Clear();
    }

    public void UpdateProps()
    {
        props = new List<BlockProperties>(central.selection.list);
    }
}
