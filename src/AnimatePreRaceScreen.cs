using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AnimatePreRaceScreen : MonoBehaviour
{
    public Camera foregroundCamera;

    public RectTransform top;
    public RectTransform bottom;
    public RectTransform center;

    public TextMeshProUGUI courseName;
    public TextMeshProUGUI creator;
    public TextMeshProUGUI bottomBanner;

    public string localizer_by;
    public float animateTime;

    public AnimationCurve curve;

    public float timer = 0;

    /// <summary>
    /// The time argument is ignored; the length comes from animateTime.
    /// </summary>
    public void AnimateOut(float time)
    {
        StartCoroutine(Out());
    }

    public void AnimateIn(float time)
    {
        StartCoroutine(In());
    }

    /// <summary>
    /// Jumps straight to the out state with no animation.
    /// </summary>
    public void ForceOut()
    {
        Vector3 end = Vector3.zero + new Vector3(0.0f, 0, 0);

        // Top moves 1000 local units above (0,0,0) and bottom moves 1000 below it.
        top.transform.localPosition = end + new Vector3(0, 1000, 0);
        bottom.transform.localPosition = end + new Vector3(0, -1000, 0);

        // Orthographic size 0 collapses the foreground camera's view.
        foregroundCamera.orthographicSize = 0;
    }

    /// <summary>
    /// The course name and creator come in as the race scene opens.
    /// </summary>
    public void Start()
    {
        AnimateIn(animateTime);
    }

    /// <summary>
    /// Top moves up and bottom down by offset, to ForceOut's places at 1000. Going out the center
    /// goes up with the top; coming in it waits in place.
    /// </summary>
    public void MoveToOffset(float offset, bool goingOut)
    {
        top.transform.localPosition = new Vector3(0, offset, 0);
        bottom.transform.localPosition = new Vector3(0, -offset, 0);
        center.transform.localPosition = goingOut ? new Vector3(0, offset, 0) : Vector3.zero;
    }

    /// <summary>
    /// The curve played backwards (times 1000), from 0 out to 1000; then the screen is forced out.
    /// </summary>
    public IEnumerator Out()
    {
        timer = 0;

        while (timer <= this.animateTime)
        {
            MoveToOffset(this.curve.Evaluate(this.animateTime - timer) * 1000, true);

            timer = (timer + Time.deltaTime);

            yield return new WaitForEndOfFrame();
        }

        ForceOut();
    }

    /// <summary>
    /// The offset follows the curve (times 1000) to 0; the screen then stays in until the race
    /// goes, and goes out.
    /// </summary>
    public IEnumerator In()
    {
        timer = 0;

        while (timer <= this.animateTime)
        {
            MoveToOffset(this.curve.Evaluate(timer) * 1000, false);

            timer = (timer + Time.deltaTime);

            yield return new WaitForEndOfFrame();
        }

        MoveToOffset(0, false);

        while (GameMaster.instance.statesScript.state != GameMaster.State.Go)
        {
            yield return null;
        }

        yield return Out();
    }
}
