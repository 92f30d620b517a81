using System;
using UnityEngine;

/// <summary>
/// A block's selection state: whether it is grabbed, and the layers its selection shows on
/// (layerMask2d greys it out).
/// </summary>
[Serializable]
public class ObjectSelectionToggle
{
    public bool isGrabbed;
    public LayerMask layerMask;
    public LayerMask layerMask2d;

    public void Deselect()
    {
        isGrabbed = false;
    }
}
