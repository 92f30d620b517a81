/*
 * One row of the playlist editor. Awake wires its five buttons to handlers, and
 * PlaylistMenu.RefreshPlaylist calls DrawListItem with the level, its playlist position and which
 * markers and buttons apply. Every button calls back into playlistMenu. Play jumps to the level
 * through SkipToThisOne. Trash, up, down and play-next first fade buttons and then hand the change
 * to RebuildPlaylist through MutateThePlaylist.
 */
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ZeepkistClient;

public partial class PlaylistListItem : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
        // Wired once per instance. Rows are reused across pages, so the handlers read the level
        // and index stored by the latest draw.
        button_play.onClick.AddListener(GoPlayThisLevelNow);
        button_playnext.onClick.AddListener(PlayNext);
        button_up.onClick.AddListener(MoveUp);
        button_down.onClick.AddListener(MoveDown);
        button_trash.onClick.AddListener(Trash);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DrawListItem(OnlineZeeplevel newZeeplevel, int i, bool disableUp, bool disableDown, bool isThisLevel, bool isPlayed)
    {
        theZeeplevel = newZeeplevel;
        // i is the level's position in thePlaylist, not the row number, so the stripes and the
        // shown number carry on across pages.
        index = i;

        // The shown number is one-based: position 0 displays 1.
        levelIndex.text = (i + 1).ToString();
        levelName.text = playlistMenu.Filter(theZeeplevel.name);

        if (disableUp)
        {
            // This draw only fades buttons and never resets them.
            FadeOutButton(button_up);
        }

        if (disableDown)
        {
            FadeOutButton(button_down);
        }

        if (isThisLevel)
        {
            // Only switched on here; RefreshPlaylist switches the image off before each draw.
            currentLevelImage.enabled = true;
        }

        // Played levels color the number with playedColor, the others with notPlayedColor.
        levelIndex.color = (isPlayed ? playedColor : notPlayedColor);

        // True when the playlist has at most one level; then no move or delete is offered on any
        // row.
        if (0 >= playlistMenu.thePlaylist.Count - 1)
        {
            //there's only one left!
            FadeOutButton(button_down);
            FadeOutButton(button_up);
            FadeOutButton(button_trash);
        }

        // Even positions use backgroundEnabled0 and odd ones backgroundEnabled1.
        background.color = (i % 2 == 0 ? backgroundEnabled0 : background.color = backgroundEnabled1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GoPlayThisLevelNow()
    {
        // Passes the level itself; SkipToThisOne works from its theIndex, not from the row
        // position.
        playlistMenu.SkipToThisOne(theZeeplevel);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Trash()
    {
        // All three edit buttons are faded before the change, so this row cannot send another edit
        // while the list is rebuilt.
        FadeOutButton(button_trash);
        FadeOutButton(button_up);
        FadeOutButton(button_down);
        MutateThePlaylist(PlaylistMenu.RebuildPlaylistOptions.trash);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void MoveUp()
    {
        FadeOutButton(button_up);
        FadeOutButton(button_down);
        MutateThePlaylist(PlaylistMenu.RebuildPlaylistOptions.moveUp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void MoveDown()
    {
        FadeOutButton(button_up);
        FadeOutButton(button_down);
        MutateThePlaylist(PlaylistMenu.RebuildPlaylistOptions.moveDown);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PlayNext()
    {
        FadeOutButton(button_up);
        FadeOutButton(button_down);
        MutateThePlaylist(PlaylistMenu.RebuildPlaylistOptions.playNext);
    }

    /// <summary>
    /// Keeps the button from being used for a moment.
    /// </summary>
    public void FadeOutButton(GenericButton button)
    {
        button.FadeOut(4f);
    }

    /// <summary>
    /// Applies the change to this row's level: by its position, or for play-next by its index.
    /// </summary>
    public void MutateThePlaylist(PlaylistMenu.RebuildPlaylistOptions option)
    {
        playlistMenu.RebuildPlaylist(option, option == PlaylistMenu.RebuildPlaylistOptions.playNext ? theZeeplevel.theIndex : index);
    }

    public PlayerManager manager;

    [Header("Zeeplevel!!")]
    public OnlineZeeplevel theZeeplevel;
    /// <summary>
    /// RefreshPlaylist sets this to false for rows past the end of the list.
    /// </summary>
    public bool hasLevel;
    /// <summary>
    /// Position in thePlaylist from the last draw; trash, up and down pass it to RebuildPlaylist.
    /// </summary>
    public int index;

    [Header("Components")]
    public PlaylistMenu playlistMenu;
    public TextMeshProUGUI levelIndex;
    public TextMeshProUGUI levelName;
    public GenericButton button_trash;
    public GenericButton button_up;
    public GenericButton button_down;
    public GenericButton button_play;
    public GenericButton button_playnext;
    public Image background;
    public Image currentLevelImage;
    public Image nextLevelImage;

    [Header("Colors Yo")]
    public Color backgroundEnabled0;

    public Color backgroundEnabled1;
    public Color backgroundDisabled0;
    public Color backgroundDisabled1;
    public Color notPlayedColor;
    public Color playedColor;
}
