using TMPro;
using UnityEngine;

public class Localization_PodiumTabToolTip : MonoBehaviour
{
    //Held down tab toolitp for normal leaderboard
    //Localized as well
    public TextMeshProUGUI tabToolTip;

    string original;

    /// <summary>
    /// OnEnable runs on every activation, not just once.
    /// </summary>
    public void OnEnable()
    {
        // The text that the tooltip was given first is the original the language files translate.
        original = original ?? tabToolTip.text;
        tabToolTip.text = Localization.GetLocalizedText(original);
    }
}
