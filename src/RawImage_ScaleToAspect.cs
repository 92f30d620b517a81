/*
 * Sizes a RawImage to cover the screen along one axis while keeping its texture's aspect ratio.
 * Awake fills any missing references from this object, its parent and its grandparent. Start sizes
 * the image once, and Update sizes it again whenever the texture, its dimensions or the parent's
 * aspect ratio change.
 */
using UnityEngine;
using UnityEngine.UI;

public class RawImage_ScaleToAspect : MonoBehaviour
{
    public RawImage image;
    public RectTransform thisRect;
    public RectTransform parentRect;
    public Canvas canvas;
    public Texture previousImage;
    public float textureAspect;
    public float containerAspect;
    public float textureWidth;
    public float textureHeight;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
    {
        if (thisRect == null)
        {
            thisRect = GetComponent<RectTransform>();
        }
        if (image == null)
        {
            image = GetComponent<RawImage>();
        }
        if (parentRect == null)
        {
            parentRect = thisRect.parent.GetComponent<RectTransform>();
        }
        if (canvas == null)
        {
            // The canvas is looked for on the parent's parent only, not further up.
            canvas = parentRect.parent.GetComponent<Canvas>();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        RecalculateAspectRatio();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {
        // The aspects and sizes cached by the last recalculation are compared every frame, so a
        // texture swap or a container resize is picked up in the same frame it is seen.
        if (image.texture != previousImage || !textureAspect.Equals((float)image.
            texture.width / image.texture.height) || 
            !containerAspect.Equals(parentRect.rect.width / parentRect.rect.height) || 
            textureWidth != (float)image.texture.width || 
            textureHeight != (float)image.texture.height)
        {
            RecalculateAspectRatio();
            previousImage = image.texture;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RecalculateAspectRatio()
    {
        containerAspect = parentRect.rect.width / parentRect.rect.height;
        textureWidth = image.texture.width;
        textureHeight = image.texture.height;
        textureAspect = textureWidth / textureHeight;
        // Fits by the wider shape: a 1920x1080 texture (1.78) in an 800x600 parent (1.33) takes
        // the screen width divided by the canvas scale, here 1920 at scale 1, and a height of 1920
        // / 1.78 = 1080. A narrower texture takes the screen height instead.
        GetComponent<RectTransform>().sizeDelta = textureAspect > containerAspect
            ? new Vector2((float)Screen.width / canvas.scaleFactor, 
                (float)Screen.width / canvas.scaleFactor / textureAspect)
            : new Vector2((float)Screen.height / canvas.scaleFactor * textureAspect, 
                (float)Screen.height / canvas.scaleFactor);
    }
}
