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
        thisOne = GetComponent<RectTransform>();
        thisRawImage = GetComponent<RawImage>();
        parentt = thisOne.parent.GetComponent<RectTransform>();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        // Starting at 1x1 lets the first Update resize the image for any usual screen.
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
            // Sized in pixels, and only when the screen size changes.
            GetComponent<RectTransform>().sizeDelta = 
                new Vector2((float)Screen.width, (float)Screen.height);
        }
        // Called every frame, whether or not the screen was resized.
        CreateNewRenderTexture();
        return;
    }
}
