using TMPro;
using UnityEngine;

/// <summary>
/// Cycles the colour of the text beside it through the rainbow, once a second.
/// </summary>
public class Rainbowizer : MonoBehaviour
{
    public TMP_Text text;

    public void Awake()
    {
        text = GetComponent<TMP_Text>();
    }

    public void Update()
    {
        text.color = Color.HSVToRGB(Time.realtimeSinceStartup % 1f, 1f, 1f);
    }
}
