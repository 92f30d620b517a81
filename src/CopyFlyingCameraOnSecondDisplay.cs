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
        // Every display past the main one is a device the copy can be shown on; with none, nothing is
        // connected and no copy camera is made.
        this.deviceHandleArray = new int[Display.displays.Length - 1];
        for (int i = 0; i < this.deviceHandleArray.Length; i++)
        {
            this.deviceHandleArray[i] = i + 1;
        }
        this.isConnected = this.deviceHandleArray.Length > 0;
        if (this.isConnected && this.allowCreatingCamera)
        {
            Display.displays[this.deviceHandleArray[0]].Activate();
            this.CreateNewCamera();
        }
    }

    [ManualHook]
    public void OnDisable()
    {
        this.DisconnectDevices();
    }

    [ManualHook]
    public void LateUpdate()
    {
        // Copy a new position from the main menu on the main display
        
    }

    [ManualHook]
    public void DisconnectDevices()
    {
        this.isConnected = false;
        this.deviceHandleArray = new int[0];
    }

    [ManualHook]
    public void FixCopyCameraDisplayTarget()
    {
        // Set correct screen size, to get correct aspect. (Based on your Window/Display size)
        
    }

    [ManualHook]
    public void ResetCopyCameraPosition()
    {
        this.copyCameraGame.transform.SetPositionAndRotation(this.mainCameraGame.transform.position, this.mainCameraGame.transform.rotation);
        this.copyCameraSky.transform.SetPositionAndRotation(this.mainCameraSky.transform.position, this.mainCameraSky.transform.rotation);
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
