using UnityEngine;

using TMPro;

/*
 * Header class
 */
public class HeaderSettingElement : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public TMP_Text Text;

    /// <summary>
    /// When true, Update copies the player's first skin color onto the text every frame.
    /// </summary>
    public bool listenToPlayerColor;

    // Setup
    public void Setup(string text)
    {
        // Set text
        Text.text = text;
    }

    // Setup but with color
    public void SetupWithColor(string text, Color color)
    {
        // Set text
        Text.text = text;

        // Change the color
        Text.color = color;
    }

    // Setup for player color
    public void SetupPlayerColor()
    {
        // Set text
        Text.text = string.Empty;

        // Listen to player color events
        listenToPlayerColor = true;
    }

    // Update
    public void Update()
    {
        // Listen to player colors
        if (listenToPlayerColor)
        {
            // These null checks skip the color update while no game or player controller exists,
            // such as in the main menu.
            if (GameManager.GM != null && TrackData.Instance != null && TrackData.Instance.playerController != null)
                Text.color = TrackData.Instance.playerController.skinSettings.color1;
        }
    }
}
