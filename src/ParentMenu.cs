using UnityEngine;

/// <summary>
/// The popup that the open settings menu shows now; Hide closes it.
/// </summary>
public static class ParentMenu
{
    public static OpenPopup CurrentOpenPopup = new OpenPopup();

    public class OpenPopup
    {
        public GameObject popup;

        public void Hide()
        {
            if (popup != null)
            {
                popup.SetActive(false);
            }
            popup = null;
        }
    }
}
