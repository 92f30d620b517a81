using UnityEngine;

/// <summary>
/// The scene's top menu switch: shows the main menu again, or hides it while settings are open.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager instance;

    public MainMenuUI mainMenu;

    public static UIManager GetInstance()
    {
        return instance;
    }

    public void Awake()
    {
        instance = this;
    }

    public void EnableMainMenu()
    {
        mainMenu.gameObject.SetActive(true);
    }

    /// <summary>
    /// state is whether the main menu stays visible while the settings screen is shown.
    /// </summary>
    public void DeactivateForSettingsUI(bool state)
    {
        mainMenu.gameObject.SetActive(state);
    }
}
