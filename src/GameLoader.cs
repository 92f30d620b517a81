/*
 * Runs the loading screen before the title scene and fades its panels. Start turns the start-game
 * script off. By default it then hands the title scene to Loader.Load2LoadingExtra, whose progress
 * callback only stores text and a slider value that Update copies into the UI each frame. With
 * testBetterLoading set, it instead moves loose .json backups into a subfolder, awaits the
 * SplashScreenManager folder setup and then loads the title scene. AnimateTheWhite fades both
 * panels and turns the start-game script back on only after a fade-in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using System.Threading.Tasks;

public class GameLoader : MonoBehaviour
{
    [Header("Debug")]
    public bool testBetterLoading;
    public int c = 0;

    [Header("References")]
    [SerializeField] public TMP_Text Status;
    [SerializeField] public Slider ProgressSlider;
    [SerializeField] public int FakeDelay;
    [SerializeField] public PressAnyKeyToStartGame StartGame;
    [SerializeField] public GameObject LoadingPanel;
    [SerializeField] public Image whitePanelAfterLoad;

    public AnimationCurve curve;

    public GameObject nothingCamera;

    public List<SetupModelCar> launcherCars;
    public List<SetupModelCharacterv16> launcherCharacters;

    public Color wc = new Color(255, 255, 255, 0);

    public bool listenToLoading;
    public float progressSliderValue;
    public string statusValue;

    public void Awake()
    {
        // Displays up to 120 Hz sync every blank, which keeps the full rate. The
        // targetFrameRate values set on the other branches only apply if vSync is off.
        if (Screen.currentResolution.refreshRate < 121)
        {
            QualitySettings.vSyncCount = 1;
        }
        else if (Screen.currentResolution.refreshRate < 241)
        {
            QualitySettings.vSyncCount = 1;
            // At 144 Hz this gives a cap of 287, twice the refresh rate less one.
            Application.targetFrameRate = ((Screen.currentResolution.refreshRate) * 2) - 1;
        }
        else if (Screen.currentResolution.refreshRate < 360)
        {
            QualitySettings.vSyncCount = 1;
            // Here and in the two branches below, the cap is the refresh rate less one, so 300 Hz
            // gives 299.
            Application.targetFrameRate = ((Screen.currentResolution.refreshRate) * 1) - 1;
        }
        else if (Screen.currentResolution.refreshRate < 480)
        {
            QualitySettings.vSyncCount = 1;
            Application.targetFrameRate = ((Screen.currentResolution.refreshRate) * 1) - 1;
        }
        else //above 480 is an automatic 1x render speed
        {
            QualitySettings.vSyncCount = 1;
            Application.targetFrameRate = ((Screen.currentResolution.refreshRate) * 1) - 1;
        }
    }

    public void Start()
    {
        StartGame.enabled = false;
        if (testBetterLoading == false)
        {
            BeginParallelLoading();
        }
        else
        {
            BeginLoading();
        }

    }

    public async void BeginLoading()
    {
        listenToLoading = true;
        // Awaiting here makes the backup move and the folder setup finish before the scene load
        // begins. BeginLoading is async void, so Start does not wait for it.
        await MoveLooseBackupsToAfolder();

        Loader.Load(Loader.Scene.TitleScreenStart2);
    }

    public async Task MoveLooseBackupsToAfolder()
    {
        DirectoryInfo backupsFolder = new DirectoryInfo(Application.persistentDataPath + "/Backups");
        DirectoryInfo targetFolder = new DirectoryInfo(Application.persistentDataPath + "/Backups/BackupsPreV14c");
        try
        {
            if (Directory.Exists(targetFolder.FullName) == false) //create the backup folder if it doesn't exist
            {
                targetFolder.Create();
            }
            // Only .json files directly in Backups move, so files already in the subfolder stay
            // put. If Backups is missing, GetFiles throws and the catch below logs it.
            foreach (var item in backupsFolder.GetFiles("*.json", SearchOption.TopDirectoryOnly))
            {
                string targetPath = Path.Combine(targetFolder.FullName, item.Name);
                // FileInfo.MoveTo throws when the target exists, so an older copy with the same
                // name is deleted first and the newer file replaces it.
                if (File.Exists(targetPath)) { File.Delete(targetPath); }
                item.MoveTo(targetPath);
            }
        }
        catch (Exception e)
        {
            // A failure stops the remaining moves but is only logged, so the folder setup below
            // still runs.
            Debug.LogError(e);
        }

        await FindObjectOfType<SplashScreenManager>().SetupTheZeepkistFolder();
    }


    public void Update()
    {
        Status.text = statusValue;
        ProgressSlider.value = progressSliderValue;
    }

    public void BeginParallelLoading()
    {
        Loader.Load2LoadingExtra(Loader.Scene.TitleScreenStart2, FakeDelay, OnLevelLoadingProgress);
    }

    //works with begin parallel
    public void OnLevelLoadingProgress(float progress, string statustext)
    {
        statusValue = statustext;
        progressSliderValue = progress;
    }

    public void AnimateTheWhite(bool animateIn, float time, float delay)
    {
        StartCoroutine(AnimateWhite(animateIn, time, delay));
    }
    public IEnumerator AnimateWhite(bool animateIn, float time, float delay)
    {
        if(delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }
        Color targetAlpha = new Color(255, 255, 255, 0);

        if (animateIn == true)
        {
            targetAlpha = new Color(255, 255, 255, 255);
        }

        Color alpha = wc;

        float t = 0;
        while(t < 1)
        {
            yield return null;
            // Progress is elapsed time over the fade length, so a time of 2 at 60 frames a second
            // takes about 120 frames to reach 1.
            t += Time.deltaTime / time;

            alpha = Color.Lerp(wc, targetAlpha, curve.Evaluate(t));

            whitePanelAfterLoad.color = alpha;
            LoadingPanel.GetComponent<Image>().color = alpha;
        }
        if (animateIn == false)
        {
            StartGame.enabled = false;
        }
        else
        {
            StartGame.enabled = true;
        }
        // wc goes back to transparent, so the next fade starts from transparent whatever colour
        // this one ended on.
        wc = new Color(255, 255, 255, 0);
    }
}
