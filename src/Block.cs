using UnityEngine;

/// <summary>
/// A block in the block list: its kind, its place in the list, its original properties and the
/// editor hub that placed it.
/// </summary>
public class Block : MonoBehaviour
{
    public enum BlockType
    {
        Normal,
        Marble
    }

    public int sortOrder;

    public LEV_LevelEditorCentral centralLibrary;

    public OverrideProperties originalBlockProperties;

    public bool autoOverridePropertyValues;

    /// <summary>
    /// With automatic overriding on, the block's editors reload so they show the override values.
    /// </summary>
    public void DoOverrideProperties()
    {
        if (!autoOverridePropertyValues)
        {
            return;
        }
        foreach (BlockEdit blockEdit in GetComponentsInChildren<BlockEdit>())
        {
            blockEdit.LoadProperties();
        }
    }
}
