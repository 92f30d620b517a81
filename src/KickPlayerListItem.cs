/*
 * One row of the host's player list. It shows a lobby player's filtered name, level-ownership
 * percentage and championship points, and sends kick, ban, make-host and favorite requests for
 * that player. A DrawListItem overload binds the row to a player or clears it, and every action
 * method works on the stored thePlayer, so a draw must come before any of them. The favorite
 * sprite and label are pulled again from the network's friends list through the handler subscribed
 * in Awake. Kick, ban and make-host also reset hostControlsMenu.lastUpdateTime.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using static Steam_TheAchiever;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ZeepkistClient;

public partial class KickPlayerListItem : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
        // Starts as not a favorite; the real value comes from OnFavoriteUpdate once a player is
        // bound and the friends list changes.
        isFavorite = false; //default state
        // Each row subscribes on its own, so every row re-checks its own player whenever the
        // friends list is updated.
        ZeepkistNetwork.FriendsListUpdated += OnFavoriteUpdate;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnFavoriteUpdate()
    {
        //if our friend is in our friendslist, we're OK!
        if (thePlayer == null)
        {
            // Empty rows have no player to look up, so the event does nothing for them.
            return;
        }

        isFavorite = ZeepkistNetwork.IsFriend(thePlayer);

        // Undoes any earlier fade first, so the favorite branch below starts from the button's
        // normal state before it may fade it again.
        button_favorite.ResetFade();

        if (isFavorite)
        {
            favoriteImage.sprite = favoriteActive;
            button_favorite.GetComponentInChildren<TMP_Text>().text = "Un-Favorite";
            FadeOutButton(button_favorite); //DON'T INTERACT WITH FAVORITE BUTTON
        }
        else
        {
            favoriteImage.sprite = favoriteInactive;
            button_favorite.GetComponentInChildren<TMP_Text>().text = "Favorite";
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string Filter(string input, FilterPurpose purpose)
    {
        // This is a negated character class, so every character not listed is removed and the list
        // names what survives. The caret after the star is literal here because it is not first in
        // the class.
        string RegexWhitelist = "[^A-Za-z0-9!#\\-_\\+\\-\\(\\)⭐^=°\\{\\}\\%]";

        //filter the steamprofilename

        if (purpose == FilterPurpose.AvatarName)
        {
            // This inserts the dot and space just before the closing bracket of the character
            // class, so they end up inside the class.
            RegexWhitelist = RegexWhitelist.Insert(RegexWhitelist.Length - 1, "\\. "); // for avatar names
        }

        // Example: "Mr. X!" with AvatarName keeps the dot and the space and gives "Mr. X!"; with
        // any other purpose it gives "MrX!".
        Regex rgx = new Regex(RegexWhitelist);
        string rge = rgx.Replace(input, "");
        // A name made only of removed characters or whitespace ends as the empty string.
        if (rge.Trim().Length <= 0)
        {
            rge = ""; // say THIS IS A BLANK name
        }

        return rge.Trim();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DrawListItem(ZeepkistNetworkPlayer newPlayer, int i, bool disableMakeHostButton, bool resetChampionship)
    {
        thePlayer = newPlayer;

        // The name goes through the playlist menu's Filter, not this class's own Filter. P0 shows
        // the ownership fraction as a whole percent, so 0.75 shows as 75 with the culture's
        // percent sign.
        playerName.text = $"{manager.playerManagerMenu.theUserPlaylist.Filter(thePlayer.SteamProfileName, FilterPurpose.AvatarName)} ({thePlayer.ClientOwnsLevelPercentage:P0})";
        playerPoints.text = $"{thePlayer.championshipPoints} pts";

        if (resetChampionship)
        {
            // The stored points are left as they are; only the label is forced to read 0 pts.
            playerPoints.text = $"{0} pts";
        }

        // Alternating stripes: even row indices take the 0 colors and odd ones the 1 colors, for
        // both the row and its points background.
        background.color = (i % 2 == 0 ? backgroundEnabled0 : background.color = backgroundEnabled1);
        champoints_background.color = (i % 2 == 0 ? champointsEnabled0 : champointsEnabled1);
    }

    /// <summary>
    /// Draws an empty row when hasPlayer is false.
    /// </summary>
    public void DrawListItem(bool hasPlayer, int i)
    {
        // Passing true only sets the flag, and the row keeps whatever player and texts it showed
        // before.
        this.hasPlayer = hasPlayer;
        if (!hasPlayer)
        {
            thePlayer = null;
            playerName.text = "";
            playerPoints.text = "";
        }
    }

    public void DrawListItem(ZeepkistNetworkPlayer newPlayer, int i)
    {
        hasPlayer = true;
        // Sets hasPlayer here because the four-argument overload does not touch it.
        DrawListItem(newPlayer, i, false, false);
    }

    public void DrawListItemAndResetChampPoints(ZeepkistNetworkPlayer newPlayer, int i)
    {
        hasPlayer = true;
        // Same as the two-argument draw, except the points label is forced to 0 pts.
        DrawListItem(newPlayer, i, false, true);
    }

    public void FadeOutButton(GenericButton button)
    {
        // Uses the host-controls menu's shared fade time instead of a fixed duration.
        HostControlsMenu.FadeOutButtonLocal(button, HostControlsMenu.FadeOutTime);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void KickPlayer()
    {
        // Acts on the player from the last draw; after an empty-row draw thePlayer is null.
        ZeepkistNetwork.RequestLobbyKickPlayer(thePlayer);
        // Moves lastUpdateTime back to -9999; kick, ban and make-host all do this after their
        // request.
        hostControlsMenu.lastUpdateTime = -9999f;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BanPlayer()
    {
        ZeepkistNetwork.RequestLobbyBanPlayer(thePlayer);
        hostControlsMenu.lastUpdateTime = -9999f;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FavoritePlayer()
    {
        // The sprite and label are not changed here, only in OnFavoriteUpdate.
        ZeepkistNetwork.AddOrRemoveFriend(thePlayer);
        button_favorite.ResetFade();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void MakeHostPlayer()
    {
        ZeepkistNetwork.RequestLobbyMakeHostPlayer(thePlayer);
        button_makeHost.ResetFade();
        hostControlsMenu.lastUpdateTime = -9999f;
    }

    public PlayerManager manager;
    public ZeepkistNetworkPlayer thePlayer;
    public bool hasPlayer;

    [Header("Components")]
    public HostControlsMenu hostControlsMenu;

    public TextMeshProUGUI playerName;
    public TextMeshProUGUI playerPoints;
    public GenericButton button_kick;
    public GenericButton button_makeHost;
    public GenericButton button_favorite;
    public GenericButton button_ban;
    public Image background;
    public Image champoints_background;
    public Image favoriteImage;

    [Header("Localization")]
    public TextMeshProUGUI loc_KickButton;

    public TextMeshProUGUI loc_MakeHostButton;

    [Header("Sprites")]
    public Sprite favoriteActive;

    public Sprite favoriteInactive;

    [Header("Colors Yo")]
    public Color backgroundEnabled0;

    public Color backgroundEnabled1;
    public Color backgroundDisabled0;
    public Color backgroundDisabled1;
    public Color champointsEnabled0;
    public Color champointsEnabled1;
    /// <summary>
    /// Mirrors ZeepkistNetwork.IsFriend for thePlayer as of the last OnFavoriteUpdate.
    /// </summary>
    public bool isFavorite;
}
