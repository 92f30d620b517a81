using TMPro;
using UnityEngine;

public class Localization_SpaceSwitchLeaderboard : MonoBehaviour
{
    //Localization stuff
    [Header("Tool Tip that shows when switching leaderboard style")]
    public TextMeshProUGUI toolTip;

    string original;

    /// <summary>
    /// OnEnable runs on every activation, not just once.
    /// </summary>
    public void OnEnable()
    {
        // The text that the tooltip was given first is the original the language files translate.
        original = original ?? toolTip.text;
        toolTip.text = Localization.GetLocalizedText(original);
    }
}
