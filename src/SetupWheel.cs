/*
 * Shows a wheel cosmetic on one renderer: it copies the wheel's materials and, when this renderer
 * has a MeshFilter, its mesh.
 */
using UnityEngine;

public class SetupWheel : MonoBehaviour
{
    public MeshRenderer wheelRenderer;

    /// <summary>
    /// Shows the wheel's model on wheelRenderer.
    /// </summary>
    public void SetupTheWheel(Object_Wheel wheel)
    {
        if (wheel.wheelModel != null)
        {
            wheelRenderer.sharedMaterials = wheel.wheelModel.sharedMaterials;
        }
        MeshFilter filter = wheelRenderer.GetComponent<MeshFilter>();
        // Without a MeshFilter or a source mesh, the old mesh stays even though the materials may
        // change.
        if (filter != null && wheel.wheelMesh != null)
        {
            filter.sharedMesh = wheel.wheelMesh.sharedMesh;
        }
    }

    public void ApplyWheel(WheelValues wheel)
    {
        SetupTheWheel(wheel);
    }
}
