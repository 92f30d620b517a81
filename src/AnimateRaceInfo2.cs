/*
 * Holds a debug text and a screen transform; AnimateRaceScreen does nothing, and AnimateScreen
 * yields one frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class AnimateRaceInfo2 : MonoBehaviour
{
    public TextMeshProUGUI debugGUI;
    public RectTransform screen;

    public void AnimateRaceScreen(float time)
    {

    }

    public IEnumerator AnimateScreen(float time)
    {
        yield return null;
    }
}
