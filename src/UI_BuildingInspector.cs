using UnityEngine;

/// <summary>
/// The inspector of the block being edited; a refresh reloads that block's values into it.
/// </summary>
public class UI_BuildingInspector : MonoBehaviour
{
    public static UI_BuildingInspector instance;

    public BlockEdit currentBlockEdit;

    public void Awake()
    {
        instance = this;
    }

    public void Refresh()
    {
        if (currentBlockEdit != null)
        {
            currentBlockEdit.LoadProperties();
        }
    }
}
