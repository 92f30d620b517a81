/*
 * Plays a white circle wipe and reports whether one is running. The scene's instance stores itself
 * in the static Instance during Awake, and every static member goes through it, so that Awake must
 * run first. AnimateCircle moves the circle's y between 0 and 775 along a curve, keeps the panel
 * image on while it runs and turns it off only after an out-move.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AnimateWhitePanel : MonoBehaviour
{

    public static AnimateWhitePanel Instance;



    [Header("References")]



    // White circle curve in
    [SerializeField]
    public AnimationCurve circleCurveIn;



    // White circle curve out
    [SerializeField]
    public AnimationCurve circleCurveOut;



    // The white circle
    [SerializeField]
    public RectTransform whiteCircle;
    [SerializeField]
    public Image whiteCirclePanel;



    // A debounce for the white circle
    public bool circleDebounce;



    /// <summary>
    /// Incremented when a move starts and decremented 1.5 seconds after it ends, so IsAnimating
    /// stays true through that hold.
    /// </summary>
    public int AnimatingCount;
    public bool whiteCirclePanelActive;

    public static bool IsAnimating
    {
        get
        {
            return Instance.AnimatingCount > 0;
        }
    }

    public static bool IsWhiteCirclePanelActive
    {
        get
        {
            return Instance.whiteCirclePanelActive;
        }
    }



    public void Awake()
    {

        Instance = this;

    }



    public static void StopAll()
    {

        // Stopping halts any move mid-way and leaves the circle and panel where they are.
        Instance.StopAllCoroutines();
        Instance.AnimatingCount = 0;

    }



    public static void AnimateTheCircle(bool animateIn, float time, float delay, bool overrideDebounce, bool realtime = false)
    {
        Instance.StartCoroutine( Instance.AnimateCircle( animateIn, time, delay, realtime ) );
    }

    public static void AnimateTheCircleImmediate(bool animateIn, bool overrideDebounce)
    {

        // Skips when the circle rests between y 10 and 490 with no move running, unless
        // overrideDebounce is set. Otherwise the circle jumps to its end y: 775 for in, 0 for out.
        if ( Instance.whiteCircle.anchoredPosition.y > 10 && Instance.whiteCircle.anchoredPosition.y < 490 && Instance.AnimatingCount == 0 && !overrideDebounce )
        {
            return;
        }

        float finalGoTo;

        if (animateIn)
        {
            finalGoTo = 775;
            Instance.whiteCircle.anchoredPosition = new Vector2(0, 500);
        }
        else {
            finalGoTo = 0;
            Instance.whiteCircle.anchoredPosition = new Vector2(0, 0);
        }



        Instance.whiteCircle.anchoredPosition = new Vector2(0, finalGoTo);

    }



    public IEnumerator AnimateCircle(bool animateIn, float time, float delay, bool realtime)
    {

        // The same guard as the immediate version, but with no override.
        if ( Instance.whiteCircle.anchoredPosition.y > 10 && Instance.whiteCircle.anchoredPosition.y < 490 && Instance.AnimatingCount == 0 )
        {
            yield break;
        }

        // AnimatingCount lets overlapping runs keep IsAnimating true until the last one finishes.
        // StopAll resets the count, since stopped runs skip the decrement.
        Instance.AnimatingCount += 1;

        Instance.circleDebounce = true;
        Instance.whiteCirclePanel.enabled = true;
        Instance.whiteCirclePanelActive = true;


        // The cast to object gives both branches of the conditional one type, since the two wait
        // classes differ.
        yield return realtime ? (object)new WaitForSecondsRealtime(delay) : new WaitForSeconds(delay);


        float timer = 0f;

        float finalGoTo;

        AnimationCurve curveToUse;

        if (animateIn)
        {
            finalGoTo = 775;
            curveToUse = Instance.circleCurveIn;
            Instance.whiteCircle.anchoredPosition = new Vector2(0, 500);
        }
        else {
            finalGoTo = 0;
            curveToUse = Instance.circleCurveOut;
            Instance.whiteCircle.anchoredPosition = new Vector2(0, 0);
        }



        while (timer <= time)
        {

            // Coming in, y is 775 minus the clamped offset, so curve values 0, 0.9 and 1 give y 0,
            // 675 and 775. Going out, y is the clamped offset itself, so 1 gives 0 and 0 gives
            // 775.
            float totalOffsetToAdd = (1 - curveToUse.Evaluate(timer)) * 1000;

            if (animateIn)
            {
                Instance.whiteCircle.anchoredPosition = new Vector2(0, finalGoTo - Mathf.Clamp(totalOffsetToAdd, 0, 775));
            }
            else
            {
                Instance.whiteCircle.anchoredPosition = new Vector2(0, finalGoTo + Mathf.Clamp(totalOffsetToAdd, 0, 775));
            }

            // Realtime uses unscaled time so the transition still runs while timeScale is 0. The
            // waits use unscaled time too.
            if (realtime)
            {
                timer += Time.unscaledDeltaTime;
            }
            else
            {
                timer += Time.deltaTime;
            }

            yield return new WaitForEndOfFrame();

        }

        // Snaps to the end y, because the last frame's curve value may fall short. circleDebounce
        // clears before the 1.5 second hold.
        Instance.whiteCircle.anchoredPosition = new Vector2(0, finalGoTo);

        Instance.circleDebounce = false;

        yield return realtime ? (object)new WaitForSecondsRealtime(1.5f) : new WaitForSeconds(1.5f);

        // After an in-move the white panel stays on.
        if (!animateIn)
        {
            Instance.whiteCirclePanel.enabled = false;
            Instance.whiteCirclePanelActive = false;
        }

        Instance.AnimatingCount -= 1;

    }

}
