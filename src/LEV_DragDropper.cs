using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Knows the colliders of the placed blocks, which blocks can be dragged and dropped onto.
/// </summary>
public class LEV_DragDropper : MonoBehaviour
{
    public LEV_LevelEditorCentral central;

    public List<Collider> possibleSurfaces = new List<Collider>();

    public void UpdatePossibleDragDropSurfaces()
    {
        possibleSurfaces.Clear();
        foreach (BlockProperties block in central.blocks)
        {
            if (block != null)
            {
                possibleSurfaces.AddRange(block.GetComponentsInChildren<Collider>());
            }
        }
    }
}
