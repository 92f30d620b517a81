using UnityEngine;

/// <summary>
/// The selection's pivot: whether it or its repivot handle is hovered, the frames it has been
/// held, and whether it follows the selected block's axes.
/// </summary>
public class LEV_Pivot : MonoBehaviour
{
    public int repivotHovering;

    public bool hovering;

    public int frame;

    public bool alignedAxis;

    public void RefreshValues()
    {
        repivotHovering = 0;
        hovering = false;
        frame = 0;
    }
}
