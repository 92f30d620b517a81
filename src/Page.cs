using UnityEngine;

/// <summary>
/// A settings page that a button can close.
/// </summary>
public class Page : MonoBehaviour
{
    /// <summary>
    /// Closes the page, taking it off the settings screen.
    /// </summary>
    public void PopOffLiteScroll()
    {
        gameObject.SetActive(false);
    }
}
