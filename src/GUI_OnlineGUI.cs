using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class GUI_OnlineGUI : MonoBehaviour
{
    //Enables the leaderboard, so i fixed it up a bit and made it accurate
    //It does every frame set the leaderboard position, however this doesn't seem like much of a problem as this data is being saved locally
    //The only actual unregistered (so no actual player) player is the main menu character, which is blatantly 0

    public LevelScriptableObject GlobalLevel;

    //Ingame Leaderboard
    public List<GUI_OnlineLeaderboardPosition> leaderboard_ingame_positions;


    //Tab Leaderboard
    public List<GUI_OnlineLeaderboardPosition> leaderboard_tab_positions;
    public GUI_OnlineLeaderboardPosition leaderboard_your_position;

    //Author and Level name. Scetchy
    public TextMeshProUGUI levelNameAndAuthor;
    //Timer
    public TextMeshProUGUI timeLeft;
    public TextMeshProUGUI timeLeftLeaderboard;

    public Color goldColor;
    public Color silverColor;
    public Color bronzeColor;

    public TextMeshProUGUI leaderboardTitle;

    public PlayerManager manager;

    public void Awake()
    {
    }

    public bool drawChampionShipLeaderboard;

    // Update is called once per frame
    void Update()
    {
        //
        //Draw ingame leaderboard
        //
        DrawIngameLeaderboard();

        // Both boards redraw every frame, the in-game board first and then the tab board.
        DrawTabLeaderboard();
    }

    public string Filter(string input, Steam_TheAchiever.FilterPurpose purpose)
    {
        // Steam_TheAchiever.current must exist before any leaderboard name is filtered, or this
        // throws; purpose chooses the filter.
        return Steam_TheAchiever.current.GetFilteredString(purpose, input);
    }

    //Draws ingame leaderboard 
    public void DrawIngameLeaderboard()
    {
    }

    //DOes the same except for the tab leaderboard
    public void DrawTabLeaderboard()
    {
    }

    //To fix errors
    public void ClearLeaderboard()
    {
    }

    //getlevelandauthornameLengthall in one. made so its actually somewhat understandable
    public string GetLevelByAuthorString()
    {
        return "test";
    }

    /// <summary>
    /// Positions are 1-based: 1 is gold, 2 silver, 3 bronze. Zero, negative values and 4 or more
    /// all get white.
    /// </summary>
    public Color GetColorFromPosition(int position)
    {
        switch (position)
        {
            case 1:
                return goldColor;
            case 2:
                return silverColor;
            case 3:
                return bronzeColor;
            default:
                return Color.white;
        }
    }
}
