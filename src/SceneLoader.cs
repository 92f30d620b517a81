using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes by name in the background.
/// </summary>
public class SceneLoader
{
    static readonly SceneLoader instance = new SceneLoader();

    public static SceneLoader Get()
    {
        return instance;
    }

    public AsyncOperation LoadSceneAsync(string sceneName)
    {
        return SceneManager.LoadSceneAsync(sceneName);
    }
}
