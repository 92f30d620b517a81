using UnityEngine;

/// <summary>
/// Puts the editor's pivot back on the selection after blocks were taken away.
/// </summary>
public class ScreenshotSaturday : MonoBehaviour
{
    public static ScreenshotSaturday instance;
    public LEV_LevelEditorCentral central;

    public void Awake()
    {
        instance = this;
    }

    public void CenterPivotPaths()
    {
        central.selection.CalculateMiddlePivot();
    }
}
