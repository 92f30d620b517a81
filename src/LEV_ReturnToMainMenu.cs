using UnityEngine;
using UnityEngine.SceneManagement;

public class LEV_ReturnToMainMenu : MonoBehaviour
{
    //references
    public LEV_LevelEditorCentral central;

    public void ReturnToMainMenu()
    {
        Loader.Load(Loader.Scene.Main_Menu);
    }

    /// <summary>
    /// When quit is true, the main-menu object found through the pause menu is deactivated before
    /// the main menu UI is enabled.
    /// </summary>
    public void rt(bool quit)
    {
        if (quit)
            FindObjectOfType<LEV_PauseMenu>().mainMenu.gameObject
                .SetActive(false);
        // Records whether blocks were still being removed at the moment of leaving, so the menu
        // can treat the editor as paused for that reason.
        PersistentEditorData.isPausedFromBlocksBeingKilled = DataContainer.BlocksAreBeingKilledCounter > 0;

        FindObjectOfType<UIManager>().EnableMainMenu();

        SettingsUI settings = FindObjectOfType<SettingsUI>();
        // Settings is reset to its main-menu layout: title and line shown, quit confirmation
        // hidden.
        settings.settingsTitle.SetActive(true);
        settings.settingsUILine.SetActive(true);
        settings.quitCancel.SetActive(false);
        settings.quitPanel.SetActive(false);


        // Volumes are matched instantly so no fade from the paused, dampened level carries into
        // the menu.
        if (FindObjectOfType<ReconnectMusicController>())
            FindObjectOfType<ReconnectMusicController>().InsantaneouslyMatchVolumes();
    }
}
