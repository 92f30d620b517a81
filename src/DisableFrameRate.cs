/*
 * Outside the Windows editor, turns on vSync and caps the frame rate at 599.
 */
using UnityEngine;

public class DisableFrameRate : MonoBehaviour
{
    public void Awake()
    {
        if(Application.platform != RuntimePlatform.WindowsEditor)
        {
            QualitySettings.vSyncCount = 1;
            Application.targetFrameRate = 600 - 1;
        }
    }
}
