using UnityEngine;

/// <summary>
/// Shows the placement grid on one axis ("XZ") with its step and height, or hides it ("none").
/// The gizmo handler switches it by name.
/// </summary>
public class LEV_GridHandler : MonoBehaviour
{
    public GameObject grid;

    public string activeAxis = "none";

    public float gridSize = 1f;

    public float gridHeight;

    // Size and height may be null: the last ones are kept.
    private void SetGridActive(string axis, object size, object height)
    {
        activeAxis = axis;
        if (size != null)
        {
            gridSize = (float)size;
        }
        if (height != null)
        {
            gridHeight = (float)height;
        }
        if (grid != null)
        {
            grid.SetActive(axis != "none");
            grid.transform.position = new Vector3(grid.transform.position.x, gridHeight, grid.transform.position.z);
            grid.transform.localScale = Vector3.one * gridSize;
        }
    }
}
