using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ZeepkistClient;

public class GUI_OnlineLeaderboardPosition : MonoBehaviour
{
    //Leaderboard position, holds player name, time (SAVED) 
    public TextMeshProUGUI position;

    [SerializeField]
    public TextMeshProUGUI player_name;
    public TextMeshProUGUI time;

    public TextMeshProUGUI pointsCurrent;
    public TextMeshProUGUI pointsWon;
    public ulong steamID;

    public GenericButton favoriteButton;

    public Image favoriteImage;

    public Sprite favoriteSprite;
    public Sprite unFavoriteSprite;

    public bool isFavorite;

    public ZeepkistNetworkPlayer thePlayer;

    /// <summary>
    /// Both getters read thePlayer, not the steamID field, so thePlayer must be set first; the two
    /// IDs are stored separately.
    /// </summary>
    public string GetPlayerName()
    {
        return thePlayer.username;
    }

    public ulong GetSteamID()
    {
        return thePlayer.steamID;
    }

    public void DrawLeaderboard(ulong SteamID, string name)
    {
    }

    public void RedrawFavoriteImage()
    {
    }

    /// <summary>
    /// Toggles by the steamID field, then redraws so the sprite matches the new favourite state.
    /// </summary>
    public void ToggleFavorite()
    {
        Steam_TheAchiever.current.ToggleFavoritePlayer(steamID);
        RedrawFavoriteImage();
    }
}
