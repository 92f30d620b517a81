using Rewired;
using TMPro;
using UnityEngine;

/// <summary>
/// Scene-wide references of a level: the result header texts and the frames counted since the
/// level loaded, with lookups for the main menu and the player behind the current panel.
/// </summary>
public class GLOBAL : MonoBehaviour
{
    public static GLOBAL instance;

    public static int framesSinceLevelLoad;

    [Header("Result Header")]
    public TextMeshProUGUI theLevelNameText;
    public TextMeshProUGUI theAuthorNameText;
    public TextMeshProUGUI theGameModeText;

    public void Awake()
    {
        instance = this;
        framesSinceLevelLoad = 0;
    }

    public void Update()
    {
        framesSinceLevelLoad++;
    }

    public static MainMenuUI GetMainMenu()
    {
        return FindObjectOfType<MainMenuUI>();
    }

    /// <summary>
    /// The panel id is the id of the current input player; false, with id 0, when there is none.
    /// </summary>
    public static bool TryGetCurrentScrollPanelID(out int id)
    {
        InputPlayerScriptableObject player = InputPlayerScriptableObject.currentPlayer;
        id = player != null ? player.ID : 0;
        return player != null;
    }

    public static Player GetCurrentDeviceContollers(int id)
    {
        return ReInput.players.GetPlayer(id);
    }
}
