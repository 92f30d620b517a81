/// <summary>
/// Tells which kind of scene is open; the level editor sets it while it runs.
/// </summary>
public class SceneManager_StaticHolder
{
    public enum SceneState
    {
        None,
        LevelEditor
    }

    public static SceneManager_StaticHolder Instance = new SceneManager_StaticHolder();

    public SceneState sceneState;
}
