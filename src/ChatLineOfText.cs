using TMPro;
using UnityEngine;

/// <summary>
/// One chat line, with its sender's Steam ID and its button.
/// </summary>
public class ChatLineOfText : MonoBehaviour
{
    //New UI Chat

    public TextMeshProUGUI chatline;

    public ulong steamID;

    public GenericButton theButton;


    /// <summary>
    /// The sender's profile on the platform.
    /// </summary>
    public void OpenSteamID()
    {
        if (steamID != 0)
        {
            Application.OpenURL("steam://url/SteamIDPage/" + steamID);
        }
    }
}
