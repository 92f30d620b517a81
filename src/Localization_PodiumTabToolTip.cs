using TMPro;
using UnityEngine;

public class Localization_PodiumTabToolTip : MonoBehaviour
{
    //Held down tab toolitp for normal leaderboard
    //Localized as well
    public TextMeshProUGUI tabToolTip;

    /// <summary>
    /// OnEnable runs on every activation, not just once.
    /// </summary>
    public void OnEnable()
    {
    }
}
