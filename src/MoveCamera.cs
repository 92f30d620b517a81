using UnityEngine;

/// <summary>
/// The editor camera's state flags that the paint and save panels switch.
/// </summary>
public class MoveCamera : MonoBehaviour
{
    public bool inPaintMode;

    public bool afterPlayMode;

    public bool noEscape;
}
