using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// Quick script to find broken LODs: logs enabled renderers carrying an LODMesh whose parent is on layer 17.
/// </summary>
public class FindBrokenLODs : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
        // Searches every MeshRenderer in the scene once, at Start.
        foreach ( MeshRenderer meshFound in GameObject.FindObjectsByType<MeshRenderer>(FindObjectsSortMode.None))
        {
            if(meshFound.enabled == true)
            {
                // Reports only enabled renderers whose parent is on layer 17 and that carry an
                // LODMesh. The log does not name the object found.
                if(meshFound.transform.parent != null && meshFound.transform.parent.gameObject.layer == 17)
                {
                    if(meshFound.gameObject.TryGetComponent(out LODMesh lodMesh))
                    {
                        Debug.Log("FOUND BROKEN");
                    }
                }
            }
        }
    }
}
