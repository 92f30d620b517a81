using TMPro;
using UnityEngine;

public class Localization_SpaceSwitchLeaderboard : MonoBehaviour
{
    //Localization stuff
    [Header("Tool Tip that shows when switching leaderboard style")]
    public TextMeshProUGUI toolTip;

    /// <summary>
    /// OnEnable runs on every activation, not just once.
    /// </summary>
    public void OnEnable()
    {
    }
}
