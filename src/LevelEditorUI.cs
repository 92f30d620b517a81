using UnityEngine.SceneManagement;

/// <summary>
/// The main menu's level editor screen: both of its buttons open the level editor scene, the
/// workshop one to make levels for the workshop.
/// </summary>
public class LevelEditorUI : BaseUI
{
    public const string LevelEditorScene = "006_LevelEditor";

    public void StartLevelEditor()
    {
        playerManager.weLoadedLevelEditorFromMainMenu = true;
        SceneManager.LoadScene(LevelEditorScene);
    }

    public void StartWorkshopEditor() 
    { 
        StartLevelEditor();
    }
}
