/*
 * Fields only: a captured texture, a camera transform and a last mouse position that starts at
 * zero.
 */
using UnityEngine;

public class zzTransparencyCaptureExample : MonoBehaviour
{
    #region Variables

    public Texture2D capturedImage;
    public Transform cameraTransform;
    public Vector3 lastMousePosition = new Vector3();

    #endregion
}
