/*
 * Counts frames in Update and, once more than 16 have passed, calls Loader.Load for the title
 * screen on that frame and every later one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using FMODUnity;
using TMPro;

public class LoadIntroScene2 : MonoBehaviour
{
    public string sceneName;
    public float ticker;
    public int frames;
    public StudioListener listenerToLoad;
    public TextMeshProUGUI preloadingText;
    public GameObject steamManager;

    public void Update()
    {
        if (frames > 16)
        {
            Loader.Load(Loader.Scene.TitleScreenStart);
        }

        frames++;
    }
}
