/*
 * Fades the alpha of a white panel image in a coroutine, optionally shaped by an animation curve;
 * Start begins a fade in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeOutWhite : MonoBehaviour
{
    [Header("References")]
    [SerializeField]
    public Image whitePanel;
    [SerializeField]
    public AnimationCurve curve;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        // Fades in after waiting 0.15 seconds, taking 0.15 seconds.
        AnimateTheWhite(true, 0.15f, 0.15f);
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void AnimateTheWhite(bool animateIn, float time, float delay)
    {
        StartCoroutine(AnimateWhite(animateIn, time, delay));
    }

    /// <param name="animateIn">Fade in (true) or fade out (false)</param>
    /// <param name="time">How long the fade will take</param>
    /// <param name="delay">Waiting time before fade continues</param>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IEnumerator AnimateWhite(bool animateIn, float time, float delay)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }
        float t = 0;
        float i = 0;
        float deltaTime = 0;
        // The loop is driven by frames: t grows by each frame's delta, so the number of steps
        // depends on frame rate, and the last step can overshoot time.
        while (t < time)
        {
            t += Time.deltaTime;
            // For example, with time 0.15 and t at 0.05 this gives 0.333; a fade in sets alpha to
            // 0.333 and a fade out to 0.667.
            deltaTime = t / time; // to get from 0 to 1

            // Without a curve the ramp is linear. With one, the curve's value at the same progress
            // becomes the alpha, read backwards in time for a fade out.
            if (curve == null)
            {
                if (animateIn)
                {
                    i = deltaTime;
                }
                else
                {
                    i = 1 - deltaTime;
                }
            }
            else
            {
                if (animateIn)
                {
                    i = curve.Evaluate(deltaTime);
                }
                else
                {
                    i = curve.Evaluate(1 - deltaTime);
                }
            }

            // Only alpha changes; red, green and blue are kept from the panel's current colour.
            whitePanel.color = new Color(whitePanel.color.r, whitePanel.color.g, 
                whitePanel.color.b, i);
            yield return new WaitForSeconds(0);
        }
        yield break;
    }
}
