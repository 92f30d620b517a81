using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

/*
 * This is used to accept a new resolution in the settings.
 * It rejects the resolution and toggles itself off when its timer runs out.
 */
public class AcceptResolutionPopup : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public TMP_Text ResolutionText;
    [SerializeField] public TMP_Text HeaderText;
    public GenericButton PopupButton;
    public UnityEvent<bool> ShouldApply;

    public float Timer = 0f; // The timer that will toggle off this popup window

    // Update is called once per frame
    public void Update()
    {
        // Toggle off
        if (Timer > 0 && gameObject.activeSelf)
        {
            // Unscaled time lets the countdown keep running when Time.timeScale is zero, such as
            // while the game is paused.
            Timer -= Time.unscaledDeltaTime;
            if(Timer <= 0)
            {
                // Not accepted in time: the change is rejected.
                Cancel();
            }
        }
    }

    // Open this dialog
    public void Open(Vector2Int resolution)
    {
        // Each Open restarts the countdown at fifteen seconds. If nothing is pressed first, Update
        // rejects the new resolution as Cancel does.
        Timer = 15f;
        gameObject.SetActive(true);
        ResolutionText.text = resolution.x + "x" + resolution.y;
    }

    // Close this dialog
    public void Close()
    {
        Timer = 0f;
        gameObject.SetActive(false);
    }

    // Accept the new resolution
    public void Accept()
    {
        // Apply res
        ShouldApply.Invoke(true);

        // Close the window
        Close();
    }

    // Reject it
    public void Cancel()
    {
        // Reject it
        ShouldApply.Invoke(false);

        // Close the window
        Close();
    }
}
