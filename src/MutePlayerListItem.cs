/*
 * One row of the mute list. It holds a player's Steam ID, shown name and row index, and toggles
 * that ID in the shared Master.MutedSteamIDs list. Setup stores the values and Refresh redraws
 * from them, so the button text, icon and colors show the state of the shared list as of the last
 * Refresh rather than a flag kept on the row.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using static Steam_TheAchiever;
using TheAchiever;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ZeepkistClient;

public class MutePlayerListItem : MonoBehaviour
{

    [Header("References")]
    [SerializeField] public TMP_Text PlayerName;

    [SerializeField] public TMP_Text MuteButtonText;

    [SerializeField] public GenericButton MuteButton;

    [SerializeField] public GenericButton SteamButton;

    [SerializeField] public Image MuteButtonIcon;

    [SerializeField] public Sprite MuteSprite;

    [SerializeField] public Sprite UnmuteSprite;

    [SerializeField] public Image Background;

    [Header("Colors Yo")]
    [SerializeField] public Color BackgroundEnabled0;

    [SerializeField] public Color BackgroundEnabled1;
    [SerializeField] public Color BackgroundDisabled0;
    [SerializeField] public Color BackgroundDisabled1;

    [SerializeField] public Color MuteButton_Normal;
    [SerializeField] public Color MuteButton_Highlight;
    [SerializeField] public Color UnmuteButton_Normal;
    [SerializeField] public Color UnmuteButton_Highlight;

    public ulong SteamID = 0;
    public string Name;
    public int Index = 0;


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Setup(ulong steamid, string name, int index) {
        SteamID = steamid;
        Name = name;
        Index = index;

        // Redraws at once, so a reused row drops the previous player's mute look.
        Refresh();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh() {
        PlayerName.text = $"{Name}";

        // A null list is treated as nobody muted.
        if (Master.MutedSteamIDs != null && Master.MutedSteamIDs.Contains(SteamID))
        {
            // A muted player gets the unmute colors, text and icon, so the button offers the
            // opposite action.
            MuteButton.SetNormal(UnmuteButton_Normal);
            MuteButton.SetHighlight(UnmuteButton_Highlight);

            MuteButtonText.text = "Unmute";
            MuteButtonIcon.sprite = UnmuteSprite;
        }
        else
        {
            MuteButton.SetNormal(MuteButton_Normal);
            MuteButton.SetHighlight(MuteButton_Highlight);

            MuteButtonText.text = "Mute";
            MuteButtonIcon.sprite = MuteSprite;
        }

        // Stripes by the index given to Setup: even rows use BackgroundEnabled0 and odd rows
        // BackgroundEnabled1.
        Background.color = (Index % 2 == 0 ? BackgroundEnabled0 : Background.color = BackgroundEnabled1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void MutePlayer()
    {
        // Created lazily, so the first mute works even if the list was never made.
        if (Master.MutedSteamIDs == null)
            Master.MutedSteamIDs = new List<ulong>();

        // Toggles the ID: a second press removes it again. Because of the Contains test, this
        // method keeps each ID in the list at most once.
        if (Master.MutedSteamIDs.Contains(SteamID))
            Master.MutedSteamIDs.Remove(SteamID);
        else
            Master.MutedSteamIDs.Add(SteamID);

        Refresh();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OpenSteamProfile()
    {
        Application.OpenURL("steam://url/SteamIDPage/" + SteamID);
    }
}
