using UnityEngine;

/// <summary>
/// Marks a mesh that the LOD system switches between levels of detail.
/// </summary>
public class LODMesh : MonoBehaviour
{
}
