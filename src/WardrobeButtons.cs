using UnityEngine;

/// <summary>
/// Button in the wardrobe's list; scrolling moves it one step of scrollStep up or down.
/// </summary>
public class WardrobeButtons : MonoBehaviour
{
    public float scrollStep;

    public void ScrollUp()
    {
        transform.localPosition += new Vector3(0f, scrollStep, 0f);
    }

    public void ScrollDown()
    {
        transform.localPosition -= new Vector3(0f, scrollStep, 0f);
    }
}
