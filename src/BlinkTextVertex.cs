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
}
