/*
 * Pause panel for an adventure: continuing closes the panel and then unpauses, while quitting
 * unpauses and then goes back to the main menu.
 */
using UnityEngine;

public class AdventurePauseUI : BaseUI
{
    [Header("References")]
    [SerializeField]
    public PauseHandler PauseHandler;
    [SerializeField]
    public AvonturenKaartScript Adventure;
    [SerializeField]
    public SettingsUI SettingsUI;

    public void OnContinue()
    {
        OnClose();
        PauseHandler.Unpause();
    }

    /// <summary>
    /// Leaves the adventure for the main menu.
    /// </summary>
    public void OnQuit()
    {
        PauseHandler.Unpause();
        // Clears the adventure flag before the menu load.
        PauseHandler.PlayerManager.isAdventure = false;
        MainMenu.MoveToMainMenu();
    }
}
