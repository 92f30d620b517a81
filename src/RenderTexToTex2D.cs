/*
 * Holds a render texture, a 2D texture and a sprite; Start and Update are empty, so none of them
 * is read or written here.
 */
using UnityEngine;

public class RenderTexToTex2D : MonoBehaviour
{
    public RenderTexture myRenderTexture;
    public Texture2D myTexture2D;
    public Sprite mySprite;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {
    }
}
