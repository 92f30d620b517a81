/*
 * Holds an image, a random-offset flag and a speed multiplier, but Update is empty, so the image
 * never changes here.
 */
using UnityEngine;
using UnityEngine.UI;

public class RainbowColorImageCycle : MonoBehaviour
{
    public Image theImage;
    public bool randomStartOffset;
    public float speedMultiplier;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {
    }
}
