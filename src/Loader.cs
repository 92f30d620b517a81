using System;
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the game's scenes by name: at once, or in the background with the progress and a status text
/// reported to a callback.
/// </summary>
public static class Loader
{
    public enum Scene
    {
        TitleScreenStart,
        TitleScreenStart2,
        Main_Menu
    }

    public static void Load(Scene scene)
    {
        SceneManager.LoadScene(scene.ToString());
    }

    /// <summary>
    /// fakeDelay is in milliseconds: the loading screen stays that long at the end before the scene is shown.
    /// </summary>
    public static void Load2LoadingExtra(Scene scene, int fakeDelay, Action<float, string> onProgress)
    {
        GameObject runner = new GameObject("Loader");
        UnityEngine.Object.DontDestroyOnLoad(runner);
        runner.AddComponent<Runner>().StartCoroutine(LoadInBackground(runner, scene, fakeDelay, onProgress));
    }

    private static IEnumerator LoadInBackground(GameObject runner, Scene scene, int fakeDelay, Action<float, string> onProgress)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(scene.ToString());
        operation.allowSceneActivation = false;
        string lastStatus = null;
        // The operation stops at 0.9 until the scene is allowed to activate.
        while (operation.progress < 0.9f)
        {
            lastStatus = Report(onProgress, operation.progress / 0.9f, "Loading " + Mathf.RoundToInt(operation.progress / 0.9f * 100f) + "%", lastStatus);
            yield return null;
        }
        lastStatus = Report(onProgress, 1f, "Loading 100%", lastStatus);
        // Then all levels load, reporting their own progress, and the level select is handed them.
        Task levels = LevelManager.Instance.LoadAllLevels((progress, status) => lastStatus = Report(onProgress, progress, status, lastStatus));
        while (!levels.IsCompleted)
        {
            yield return null;
        }
        if (levels.IsFaulted)
        {
            Debug.LogException(levels.Exception);
        }
        PlayerManager.Instance.allLevels = LevelManager.Instance.GetAllLevels();
        PlayerManager.Instance.allLevelsDirectoryNavigation = LevelManager.Instance.GetOverviewDirectory();
        if (fakeDelay > 0)
        {
            yield return new WaitForSecondsRealtime(fakeDelay / 1000f);
        }
        operation.allowSceneActivation = true;
        yield return operation;
        Debug.Log("Loaded scene " + scene);
        UnityEngine.Object.Destroy(runner);
    }

    private static string Report(Action<float, string> onProgress, float progress, string status, string lastStatus)
    {
        onProgress?.Invoke(progress, status);
        if (status != lastStatus)
        {
            Debug.Log(status);
        }
        return status;
    }

    private class Runner : MonoBehaviour
    {
    }
}
