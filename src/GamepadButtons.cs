using UnityEngine;

/// <summary>
/// The gamepad button hints of a screen; the left and right paging hints show only when there are pages.
/// </summary>
public class GamepadButtons : MonoBehaviour
{
    public GameObject leftRight;

    public void ShowLeftRight()
    {
        leftRight.SetActive(true);
    }

    public void HideLeftRight()
    {
        leftRight.SetActive(false);
    }
}
