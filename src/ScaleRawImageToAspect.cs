/*
 * Keeps a screen-sized render texture feeding both a camera and this RawImage, and keeps the
 * image's rect at screen size. Update resizes the rect when the screen changes and calls
 * CreateNewRenderTexture every frame, which returns early unless the texture is missing or the
 * wrong size.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(RawImage))]
public partial class ScaleRawImageToAspect : MonoBehaviour
{
    public RenderTexture currentRenderTexture;
    public Camera renderTextureCamera;
    public RectTransform thisOne;
    public RawImage thisRawImage;
    public RectTransform parentt;
    public Vector2 prevScreen;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
    {
        // RequireComponent guarantees both components exist; the parent must have a RectTransform.
        thisOne = GetComponent<RectTransform>();
        thisRawImage = GetComponent<RawImage>();
        parentt = thisOne.parent.GetComponent<RectTransform>();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        // Starting from 1 by 1 makes the first Update see a change and size the rect.
        prevScreen = Vector2.one;
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {
        Vector2 screenSize = new Vector2((float)Screen.width, (float)Screen.height);
        if (prevScreen != screenSize)
        {
            prevScreen = screenSize;
            GetComponent<RectTransform>().sizeDelta = 
                new Vector2((float)Screen.width, (float)Screen.height);
        }
        CreateNewRenderTexture();
        return;
    }

    /// <summary>
    /// Gives the camera and the image a render texture of the screen's size; one of the right size
    /// is kept, so this only replaces it after a resize.
    /// </summary>
    public void CreateNewRenderTexture()
    {
        if (currentRenderTexture != null && currentRenderTexture.width == Screen.width && currentRenderTexture.height == Screen.height)
        {
            return;
        }
        if (currentRenderTexture != null)
        {
            // Release frees the old texture's GPU memory before the reference is replaced.
            currentRenderTexture.Release();
        }
        // 24 is the depth buffer's bit count; the camera and the image are both pointed at the new
        // texture so they stay in step.
        currentRenderTexture = new RenderTexture(Screen.width, Screen.height, 24, RenderTextureFormat.ARGB32);
        renderTextureCamera.targetTexture = currentRenderTexture;
        thisRawImage.texture = currentRenderTexture;
    }
}
