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

    public void AnimateOut(float time)
    {
        
    }

    public void AnimateIn(float time)
    {
        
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

    public void Start()
    {

    }

    public void MoveToOffset(float offset, bool goingOut)
    {
    }

    public IEnumerator Out()
    {
        
        yield return null;
    }

    public IEnumerator In()
    {
        
        yield return null;}
}
