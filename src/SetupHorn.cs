/*
 * Shows a horn in a preview, either as a label with its text and colour or as its preview model's
 * materials and mesh on hornMesh.
 */
using TMPro;
using UnityEngine;

public class SetupHorn : MonoBehaviour
{
    public MeshRenderer hornMesh;

    public TextMeshPro hornText;

    public void SetupHornThing(Object_Horn hornn, string text, Color textColor)
    {
        hornText.text = text;
        hornText.color = textColor;
    }

    /// <summary>
    /// Shows the horn's preview model on hornMesh.
    /// </summary>
    public void ApplyHorn(Cosmetic_HornValues horn)
    {
        // Without a preview model, the horn mesh keeps its current look.
        if (horn.previewHornModel == null)
        {
            return;
        }
        hornMesh.sharedMaterials = horn.previewHornModel.sharedMaterials;
        MeshFilter source = horn.previewHornModel.GetComponent<MeshFilter>();
        MeshFilter filter = hornMesh.GetComponent<MeshFilter>();
        // Materials are copied in any case; the mesh changes only when both objects have a
        // MeshFilter.
        if (source != null && filter != null)
        {
            filter.sharedMesh = source.sharedMesh;
        }
    }
}
