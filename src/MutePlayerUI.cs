/*
 * Paged screen for muting other players. RebuildPlayerList picks its player source (the connected
 * lobby players without the local one, or the players who finished the test level when offline),
 * shows one page of them in the fixed MuteList rows and hides the rest. NextPage and PrevPage move
 * the page and rebuild. While the screen is open it rebuilds on every player connect or
 * disconnect, and OnOpen and OnClose add and remove those two handlers as a pair.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using static Steam_TheAchiever;
using TheAchiever;
using TMPro;
using UnityEngine;
using ZeepkistClient;
using UnityEngine.UI;
using ZeepkistNetworking;

public class MutePlayerUI : BaseUI
{
    [Header("References")]
    [SerializeField] public List<MutePlayerListItem> MuteList;

    [SerializeField] public TMP_Text PageLabel;

    [SerializeField] public PauseHandler PauseHandler;

    public int CurrentPage = 0;
    public int MaxPage = 0;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnOpen()
    {
        // Subscribed on every open, so OnClose has to run before the next OnOpen or each event
        // would call its handler twice.
        ZeepkistNetwork.PlayerConnected += this.OnPlayerConnected;
        ZeepkistNetwork.PlayerDisconnected += this.OnPlayerDisconnected;

        // Creates the shared mute list up front; the rows also cope with a null list.
        if (Master.MutedSteamIDs == null)
            Master.MutedSteamIDs = new List<ulong>();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnClose()
    {
        ZeepkistNetwork.PlayerConnected -= this.OnPlayerConnected;
        ZeepkistNetwork.PlayerDisconnected -= this.OnPlayerDisconnected;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPlayerConnected(ZeepkistNetworkPlayer player)
    {
        RebuildPlayerList();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPlayerDisconnected(ZeepkistNetworkPlayer player)
    {
        RebuildPlayerList();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string Filter(string input)
    {
        // Same whitelist as the list items, with dot and space always added, so every name here is
        // filtered as an avatar name.
        string RegexWhitelist = "[^A-Za-z0-9!#\\-_\\+\\-\\(\\)⭐^=°\\{\\}\\%]";

        //filter the steamprofilename

        RegexWhitelist = RegexWhitelist.Insert(RegexWhitelist.Length - 1, "\\. "); // for avatar names

        System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(RegexWhitelist);
        string rge = rgx.Replace(input, "");
        if (rge.Trim().Length <= 0)
        {
            rge = ""; // say THIS IS A BLANK name
        }

        return rge.Trim();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RebuildPlayerList()
    {
        int PlayerAmount = (ZeepkistNetwork.IsConnected) ? ZeepkistNetwork.AllPlayersWithoutSelf.Count : ZeepkistNetwork.TestLevelFinishedPlayers.Count;
        // Pages = ceiling(players / rows); for example, 12 players over 5 rows gives ceil(2.4) =
        // 3. With no players it is 0 and the label reads 1/1.
        MaxPage = Mathf.CeilToInt((float)PlayerAmount * (1f / (float)MuteList.Count));

        //just to make sure we're not in a bad spot..  so we don't crash the game.
        if (CurrentPage > MaxPage) CurrentPage = MaxPage;

        // The label is one-based, so page 0 of MaxPage 2 reads 1/3.
        PageLabel.text = (CurrentPage + 1) + "/" + (MaxPage + 1);

        // The gamepad left and right hints show only when MaxPage is above 0.
        if (MaxPage > 0)
        {
            playerManagerLocal.muteplayerscreen_gamepad_buttons.ShowLeftRight();
        }
        else
        {
            playerManagerLocal.muteplayerscreen_gamepad_buttons.HideLeftRight();
        }

        // When connected, the players are copied into a new list; offline, the finished-players
        // list is used directly.
        List <ZeepkistNetworkPlayer> KickablePlayers = (ZeepkistNetwork.IsConnected) ? new List<ZeepkistNetworkPlayer>(ZeepkistNetwork.AllPlayersWithoutSelf) : ZeepkistNetwork.TestLevelFinishedPlayers;
        for (int i = 0; i < MuteList.Count; i++)
        {
            // Overall player index for this row; with 5 rows, page 2 starts at player 10.
            int j = CurrentPage * MuteList.Count + i;
            if (j > KickablePlayers.Count - 1)
            {
                // Rows past the last player are hidden rather than cleared.
                MuteList[i].gameObject.SetActive(false);
                continue;
            }
            ZeepkistNetworkPlayer player = KickablePlayers[j];

            // Passes the row number i, not j, so the stripes restart on each page.
            MuteList[i].Setup(
                player.SteamId,
                Filter(player.SteamProfileName),
                i
            );

            MuteList[i].gameObject.SetActive(true);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NextPage()
    {
        // Clamped, so paging past the end stays on MaxPage; PrevPage clamps at 0 the same way.
        CurrentPage = Mathf.Min(MaxPage, CurrentPage + 1);
        RebuildPlayerList();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PrevPage()
    {
        CurrentPage = Mathf.Max(0, CurrentPage - 1);
        RebuildPlayerList();
    }
}
