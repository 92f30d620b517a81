/*
 * Each frame copies the slider's value into the image's fill amount, which the image clamps to 0
 * to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillListenToSlider : MonoBehaviour
{
    public Slider sliderToListenTo;
    public Image imageToFill;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {
        imageToFill.fillAmount = sliderToListenTo.value;
    }
}
