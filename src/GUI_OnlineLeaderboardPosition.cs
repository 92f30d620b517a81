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

    public TextMeshProUGUI Name => player_name;
    public TextMeshProUGUI Time => time;

    /// <summary>
    /// Fills the row with a race result; the row has no avatar image or own-result mark, so those
    /// are not shown.
    /// </summary>
    public void Initialize(int place, string playerName, string raceTime, Sprite avatar, bool isYourResult = false)
    {
        position.text = place.ToString();
        player_name.text = playerName;
        time.text = raceTime;
    }

    /// <summary>
    /// Hours:minutes:seconds, the hours left out when there are none.
    /// </summary>
    public string getTextFromSeconds(System.TimeSpan span)
    {
        return span.TotalHours >= 1 ? $"{(int)span.TotalHours}:{span.Minutes:00}:{span.Seconds:00}" : $"{span.Minutes}:{span.Seconds:00}";
    }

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
        steamID = SteamID;
        player_name.text = name;
        RedrawFavoriteImage();
    }

    public void RedrawFavoriteImage()
    {
        isFavorite = ZeepkistNetwork.Friends.Contains(steamID);
        favoriteImage.sprite = isFavorite ? favoriteSprite : unFavoriteSprite;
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
