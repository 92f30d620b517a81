using UnityEngine;
using UnityEngine.SceneManagement;

public class LEV_ReturnToMainMenu : MonoBehaviour
{
    //references
    public LEV_LevelEditorCentral central;
    public UnsavedContentPopup unsavedContentPopup;

    /// <summary>
    /// A level whose blocks differ from its last save or load asks first whether to save.
    /// </summary>
    public void ReturnToMainMenu()
    {
        PlayerManager.Instance.unsavedContent = central.blocks.Count > 0 && LEV_SaveLoad.ConvertToLevelCode(central.blocks, central.skybox, null) != LEV_SaveLoad.savedLevelCode;
        if (PlayerManager.Instance.unsavedContent)
        {
            unsavedContentPopup.Open(false);
            return;
        }
        Loader.Load(Loader.Scene.Main_Menu);
    }

    /// <summary>
    /// The unsaved-content popup's answer: yes opens the save panel in place of the pause menu, no
    /// leaves without saving.
    /// </summary>
    public void SaveBeforeLeaving(bool save)
    {
        unsavedContentPopup.Close();
        if (!save)
        {
            Loader.Load(Loader.Scene.Main_Menu);
            return;
        }
        central.central_pause.DisablePauseMenu();
        central.toolSwitch.EnableSavePanel();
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
