using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The selection panel: the block last peeked under the cursor, the stack of blocks peeked
/// through, and the selected blocks it shows.
/// </summary>
public class LEV_SelectionMenu : MonoBehaviour
{
    public LEV_LevelEditorCentral central;

    public BlockProperties previousPeakBlock;

    public List<BlockProperties> previewStack = new List<BlockProperties>();

    public List<BlockProperties> props = new List<BlockProperties>();

    public void PreviewPoint_BreakCurrentStack()
    {
        previewStack.Clear();
    }

    public void UpdateProps()
    {
        props = new List<BlockProperties>(central.selection.list);
    }
}
