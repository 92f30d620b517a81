/*
 * Holds only fields: a captured texture, a cube map render texture and six cameras, one per axis
 * direction.
 */
using UnityEngine;

public class CustomReflectionBaker : MonoBehaviour
{
    #region Variables

    public Texture2D capturedImage;
    public RenderTexture cubemapTexture;

    public Camera caleft;
    public Camera caforward;
    public Camera caup;
    public Camera cadown;
    public Camera caright;
    public Camera cabackward;

    #endregion
}
