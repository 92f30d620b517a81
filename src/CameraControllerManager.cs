using UnityEngine;

/// <summary>
/// Switches every camera of the scene on or off at once.
/// </summary>
public static class CameraControllerManager
{
    public static void SetCamerasEnabled(bool enabled)
    {
        foreach (Camera camera in Object.FindObjectsOfType<Camera>(true))
        {
            camera.enabled = enabled;
        }
    }
}
