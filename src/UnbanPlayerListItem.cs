/*
 * One row of the ban list. It shows a banned player's filtered name and offers opening their Steam
 * profile and lifting the ban. DrawListItem binds the row to a PlayerBanned entry or clears it,
 * and OpenSteam and UnBan both read thePlayer.playerdata from the last draw.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using static Steam_TheAchiever;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ZeepkistClient;

public class UnbanPlayerListItem : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DrawListItem(PlayerBanned newPlayer, int i)
    {
        thePlayer = newPlayer;

        // Filtering as an avatar name keeps dots and spaces; a name with no allowed characters
        // left shows empty.
        playerName.text = this.Filter(thePlayer.playerdata.Name, FilterPurpose.AvatarName);

        // Even rows use backgroundEnabled0 and odd rows backgroundEnabled1.
        background.color = (i % 2 == 0 ? backgroundEnabled0 : background.color = backgroundEnabled1);
    }

    /// <summary>
    /// Draws the banned player, or an empty row when hasPlayer is false.
    /// </summary>
    public void DrawListItem(PlayerBanned newPlayer, int i, bool hasPlayer)
    {
        this.hasPlayer = hasPlayer;
        if (hasPlayer)
        {
            DrawListItem(newPlayer, i);
            return;
        }
        // Empty rows drop the player so they hold no earlier entry.
        thePlayer = null;
        playerName.text = "";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string Filter(string input, FilterPurpose purpose)
    {
        // Same whitelist as KickPlayerListItem.Filter: characters outside it are removed, and
        // AvatarName adds dot and space.
        string RegexWhitelist = "[^A-Za-z0-9!#\\-_\\+\\-\\(\\)⭐^=°\\{\\}\\%]";

        //filter the steamprofilename

        if (purpose == FilterPurpose.AvatarName)
        {
            RegexWhitelist = RegexWhitelist.Insert(RegexWhitelist.Length - 1, "\\. "); // for avatar names
        }

        Regex rgx = new Regex(RegexWhitelist);
        string rge = rgx.Replace(input, "");
        if (rge.Trim().Length <= 0)
        {
            rge = ""; // say THIS IS A BLANK name
        }

        return rge.Trim();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OpenSteam()
    {
        Application.OpenURL("steam://url/SteamIDPage/" + thePlayer.playerdata.SteamId);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UnBan()
    {
        ZeepkistNetwork.RemoveOrAddBan(thePlayer.playerdata);
        Debug.Log("Remove ban for player: " + thePlayer.playerdata.SteamId.ToString());
        // Same -9999 reset of lastUpdateTime that the kick row uses after its lobby actions.
        hostControlsMenu.lastUpdateTime = -9999f;
    }

    public PlayerBanned thePlayer;
    public bool hasPlayer;

    [Header("Components")]
    public HostControlsMenu hostControlsMenu;

    public TextMeshProUGUI playerName;
    public GenericButton button_openSteam;
    public GenericButton button_unban;
    public Image background;

    [Header("Colors Yo")]
    public Color backgroundEnabled0;

    public Color backgroundEnabled1;
    public Color backgroundDisabled0;
    public Color backgroundDisabled1;
}
