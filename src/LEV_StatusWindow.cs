using UnityEngine;

/// <summary>
/// The editor's status window: it keeps a copy of the level data as it was at the last action.
/// </summary>
public class LEV_StatusWindow : MonoBehaviour
{
    public string lastActionLevelDataCopy;
}
