using UnityEngine;

/// <summary>
/// The root object of the level being edited: its loaded blocks are placed under it, and its UID
/// is the base of their GUIDs.
/// </summary>
public class LEV_LevelRoot : MonoBehaviour
{
    public string UID;

    public int GetChildCount()
    {
        return transform.childCount;
    }
}
