using UnityEngine;
using System.Linq;

/// <summary>
/// Mirrors the flying camera's view on a second display using a game copy camera and a sky copy
/// camera.
/// </summary>
public class CopyFlyingCameraOnSecondDisplay : MonoBehaviour
{
    public bool allowCreatingCamera;
    public Camera mainCameraGame;
    public Camera mainCameraSky;
    public Camera copyCameraGame;
    public Camera copyCameraSky;

    public bool isConnected = false;
    /// <summary>
    /// Stores the device handles that the connection state refers to.
    /// </summary>
    public int[] deviceHandleArray;

    [ManualHook]
    public void OnEnable()
    {
       
    }

    [ManualHook]
    public void OnDisable()
    {

    }

    [ManualHook]
    public void LateUpdate()
    {
        // Copy a new position from the main menu on the main display
        
    }

    [ManualHook]
    public void DisconnectDevices()
    {

    }

    [ManualHook]
    public void FixCopyCameraDisplayTarget()
    {
        // Set correct screen size, to get correct aspect. (Based on your Window/Display size)
        
    }

    [ManualHook]
    public void ResetCopyCameraPosition()
    {
         
    }

    [ManualHook]
    public void CreateNewCamera()
    {
        // A newly created camera always starts from the reset position.
        ResetCopyCameraPosition();
    }

    [ManualHook]
    public int GetCurrentDisplayNumber()
    {
        // Always returns 0 as written.
        return 0;
    }
}
