using UnityEngine;
using TMPro;

public class BlinkTextVertex : MonoBehaviour
{
    public TextMeshProUGUI text;
    public Color color;
    public float timer;
    public float blinkRate;
    public bool manualColor;
    public bool rainbowMode;
    /// <summary>
    /// The blink swings the text's alpha between baseAlpha and 1, frequency radians per second,
    /// easing toward it by lerpTime each frame.
    /// </summary>
    public float baseAlpha;
    public float lerpTime;
    public float frequency;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ResetTimer()
    {
        timer = 0;
    }

    /// <summary>
    /// Same as ResetTimer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ResetTimer0()
    {
        ResetTimer();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TurnOff()
    {
        ResetTimer();

        // A very large blink rate combined with a reset timer serves as the off state.
        blinkRate = 9999;
    }

    /// <summary>
    /// Blinks from now on: the timer restarts and no wait is left.
    /// </summary>
    public void StartBlink()
    {
        ResetTimer();
        blinkRate = 0;
    }

    public void StartBlinker()
    {
        StartBlink();
    }

    public void Update()
    {
        // Until the timer reaches blinkRate the text eases to full alpha, so TurnOff's large rate
        // keeps it steady.
        timer += Time.deltaTime;
        float target = 1f;
        if (timer >= blinkRate)
        {
            target = Mathf.Lerp(baseAlpha, 1f, 0.5f + 0.5f * Mathf.Cos((timer - blinkRate) * frequency));
        }
        Color c = text.color;
        c.a = Mathf.Lerp(c.a, target, lerpTime);
        text.color = c;
    }
}
