using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

public class GUI_CopyLeaderboard : MonoBehaviour
{
    //Code to copy the leaderboard
    //It normally gets disabled
    //If the option is enabled i enable it and call DoTheThing()

    //It copies all the code from top to bottom then applies the other code also being executed at the same time

    public List<GUI_OnlineLeaderboardPosition> localboard;

    /// <summary>
    /// Source board whose rows are copied into localboard.
    /// </summary>
    public GUI_OnlineGUI onlineGUI;

    public void Start()
    {
    }

    public void OnEnable()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void DoTheThing()
    {
    }
}
