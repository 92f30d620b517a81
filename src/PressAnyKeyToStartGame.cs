/*
 * Runs the title intro. The first ButtonA press fades the white panel in, hides the intro panel
 * and starts AnimateVideo. AnimateVideo fades back out and lets the video play for 23.4 seconds.
 * AnimateStartGame then waits 3 seconds, swaps to the steelpan camera and scene, fades in, and
 * loads the main menu 3 seconds later. A fresh ButtonA press during the video cuts straight to
 * AnimateStartGame without that first wait.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PressAnyKeyToStartGame : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public Image whitePanel;
    [SerializeField] public AnimationCurve curve;
    public InputPlayerScriptableObject InputPlayer;
    public GameObject disableThisIntroPanel;
    public GameObject videoCamera;
    public string nextLevel;

    public GameObject mainCamera;
    public GameObject steelpanCamera;

    public GameObject steelpanScene;

    public bool animatingVideo = false;

    public bool didit;
    public bool debounce;

    public Color wc = new Color(255, 255, 255, 0);

    public void Awake()
    {
        // Any key starts the game, so all of the player's maps are on from here.
        InputPlayer.EnableAllInput();
    }

    public void Start()
    {
        // The video camera and the steelpan camera and scene start hidden until the sequence turns
        // them on.
        videoCamera.SetActive(false);
        steelpanCamera.SetActive(false);
        steelpanScene.SetActive(false);
    }

    public void Update()
    {
        if (animatingVideo == false)
        {
            // ButtonA is read as held, so the same press would also skip the video. The debounce
            // flag is left false here, and skipping waits until ButtonA has been released first.
            if (InputPlayer.GetCurrentInputState().ButtonA == true)
            {
                //start game!
                AnimateTheWhite(true, 1, 0);
                disableThisIntroPanel.SetActive(false);
                videoCamera.SetActive(true);
                // It is started by name so that StopCoroutine with the same name in the skip
                // branch can stop it, because Unity stops a name-started coroutine only by name.
                StartCoroutine("AnimateVideo");
                animatingVideo = true;
                didit = true;
                debounce = false;
            }
        }
        else
        {
            if (InputPlayer.GetCurrentInputState().ButtonA == false)
            {
                didit = false;
            }
            if (InputPlayer.GetCurrentInputState().ButtonA == true && debounce == false && didit == false)
            {
                //force stop animating video.
                StopCoroutine("AnimateVideo");
                videoCamera.GetComponent<PlayVideo>().video.time = 100;

                // Setting debounce means later frames of the same held press cannot start a second
                // AnimateStartGame.
                debounce = true;
                StartCoroutine(AnimateStartGame(1, true));

                nextLevel = "Main_Menu";
            }
        }
    }

    public void LoadNextLevel()
    {
        Loader.Load(Loader.Scene.Main_Menu);
    }

    public IEnumerator AnimateVideo()
    {
        yield return new WaitForSeconds(0.2f);
        AnimateTheWhite(false, 1, 0);
        videoCamera.SetActive(true);
        videoCamera.GetComponent<PlayVideo>().animating = true;
        yield return new WaitForSeconds(23.4f);

        // Raising debounce before the end sequence stops a late ButtonA press from starting that
        // sequence a second time.
        debounce = true;

        StartCoroutine(AnimateStartGame(1, false));
        nextLevel = "Main_Menu";
    }

    public IEnumerator AnimateStartGame(float time, bool quitFromVideo)
    {
        if(quitFromVideo == false)
        {
            yield return new WaitForSeconds(3f);
        }
        
        mainCamera.SetActive(false);
        steelpanCamera.SetActive(true);
        steelpanScene.SetActive(true);
        
        AnimateTheWhite(true, 1, 0);

        yield return new WaitForSeconds(3f);
        steelpanScene.SetActive(false);
        LoadNextLevel();
    }

    public void AnimateTheWhite(bool animateIn, float time, float delay)
    {
        StartCoroutine(AnimateWhite(animateIn, time, delay));
    }
    public IEnumerator AnimateWhite(bool animateIn, float time, float delay)
    {
        if (delay > 0f)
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
        while (t < 1)
        {
            yield return null;
            t += Time.deltaTime / time;

            alpha = Color.Lerp(wc, targetAlpha, curve.Evaluate(t));

            whitePanel.color = alpha;
        }

        // wc returns to transparent, so every fade starts from transparent.
        wc = new Color(255, 255, 255, 0);
    }
}
