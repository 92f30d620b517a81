/*
 * Keeps the handle rect at 3 by 20 units, reapplied every frame; Start sets 2 by 20 first, which
 * the first Update overwrites.
 */
using UnityEngine;

public class ScaleSliderHandleWidth : MonoBehaviour
{
    public RectTransform thiss;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        thiss = GetComponent<RectTransform>();
        thiss.sizeDelta = new Vector2(2, 20);
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {
        thiss.sizeDelta = new Vector2(3, 20);
    }
}
