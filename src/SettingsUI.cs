using UnityEngine;

/// <summary>
/// The settings screen, shown from the main menu, the pause menus and the level editor. LastUI is
/// the screen it was opened from; OpenBackLeft opens that screen again when settings go back.
/// </summary>
public class SettingsUI : BaseUI
{
    [Header("Panels")]
    public GameObject mainMenuSettingsUI;
    public GameObject settingsPausePanel;
    public GameObject settingsUILine;
    public GameObject settingsTitle;
    public GameObject settingsMenu;
    public GameObject other;
    public GameObject quitPanel;
    public GameObject quitCancel;

    [Header("Values")]
    public Instellingen instellingen;

    /// <summary>
    /// Music volume from before a pause menu dampened it.
    /// </summary>
    public float musicPrev = 1f;

    public BaseUI LastUI;
    public bool OpenBackLeft;

    public override void OnClose()
    {
        base.OnClose();
        if (OpenBackLeft && LastUI != null)
        {
            OpenBackLeft = false;
            LastUI.Open();
        }
    }

    public void EnableSettingsUI()
    {
        gameObject.SetActive(true);
    }

    public void DisableSettingsUI()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// True while a menu inside the settings is open: the quit panel or an open child screen.
    /// </summary>
    public bool IsAnyMenuOpen()
    {
        if (quitPanel != null && quitPanel.activeSelf)
        {
            return true;
        }
        return ChildUI != null && ChildUI.Exists((BaseUI child) => child != null && child._isOpen);
    }

    /// <summary>
    /// fromFile reads the saved settings again so the screen shows them.
    /// </summary>
    public void loadStats(bool fromFile)
    {
        if (fromFile && instellingen != null)
        {
            instellingen.LoadWaarden();
        }
    }
}
