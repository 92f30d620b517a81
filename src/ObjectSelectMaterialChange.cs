using UnityEngine;

/// <summary>
/// Swaps an editor preview between its normal and its selected material.
/// </summary>
public class ObjectSelectMaterialChange : MonoBehaviour
{
    public Renderer objectRenderer;
    public Material normalMaterial;
    public Material selectedMaterial;

    public bool isSelected;

    public void Check()
    {
        if (objectRenderer == null)
        {
            objectRenderer = GetComponentInChildren<Renderer>();
        }
        if (objectRenderer != null)
        {
            objectRenderer.sharedMaterial = isSelected ? selectedMaterial : normalMaterial;
        }
    }
}
