using UnityEngine;

public class ScaleRenderTexture : MonoBehaviour
{
    /// <summary>
    /// Update is empty.
    /// </summary>
    public RenderTexture theRenderTexture;

    // Update is called once per frame
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {
    }
}
