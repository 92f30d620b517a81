/*
 * Drives the race results screen. It slides its top, center and bottom panels along an animation
 * curve, fills the leaderboard and winner lines from a sorted copy of the race results, and shows
 * or hides the blinking continue line. Out and In are coroutines that step a shared timer once per
 * frame and place the panels through MoveToOffset, while AnimateOut and AnimateIn only start them.
 * ForceOut and ForceLeaderboard set the end positions at once, without animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AnimateRaceResultsScreen : MonoBehaviour 
{

    /// <summary>
    /// All three panels move only on their y axis, and every position set here puts x at 0.
    /// </summary>
    public RectTransform top, bottom, center;
    public TextMeshProUGUI winnerText, winnerName;
    public TextMeshProUGUI leaderBoardTitle;
    public TextMeshProUGUI leaderBoard1, leaderBoard2, leaderBoard3, leaderBoard4;
    public TextMeshProUGUI leaderBoardPoints1, leaderBoardPoints2, leaderBoardPoints3, leaderBoardPoints4;
    public TextMeshProUGUI debugGUI;
    public SetupModelCar player1, player2, player3, player4;
    public TextMeshProUGUI bottomBanner, continueTimer;
    public BlinkTextVertex blinker;

    public float animateTime;
    public AnimationCurve curve;
    public AnimationCurve textCurve;

    /// <summary>
    /// Out and In each reset this field to 0 and then advance it, so starting one while the other
    /// runs makes both read and add to the same count.
    /// </summary>
    public float timer = 0f;



    public void AnimateOut(float time)
    {
        StartCoroutine(Out());
    }



    public void AnimateIn(float time)
    {
        StartCoroutine(In());
    }



    /// <summary>
    /// Fills the leaderboard with the race's results, best first: each racer with the time, the
    /// winner above them and the level's best time on the bottom banner.
    /// </summary>
    public void AnimateLeaderboard()
    {
        // Sorting a new list leaves the order of GameMaster's results list unchanged.
        List<WinCompare.Result> results = new List<WinCompare.Result>(GameMaster.instance.results);
        results.Sort(WinCompare.defaultComparer(0));
        TextMeshProUGUI[] names = { leaderBoard1, leaderBoard2, leaderBoard3, leaderBoard4 };
        TextMeshProUGUI[] times = { leaderBoardPoints1, leaderBoardPoints2, leaderBoardPoints3, leaderBoardPoints4 };
        for (int i = 0; i < names.Length; i++)
        {
            // Slots past the number of results are blanked: with two results, slots 3 and 4 get an
            // empty name and an empty time.
            names[i].text = i < results.Count ? results[i].playerName : "";
            times[i].text = i < results.Count ? Appeaser.ConvertToRaceTime(results[i].time) : "";
        }
        if (results.Count > 0)
        {
            winnerName.text = results[0].playerName;
            winnerText.text = Appeaser.ConvertToRaceTime(results[0].time);
        }
        bottomBanner.text = "Best " + Appeaser.ConvertToRaceTime(WinCompare.instance.soloTimeTrialHighScore);
    }



    /// <summary>
    /// Shows the winner's split times, one for each checkpoint and the finish, under the title.
    /// </summary>
    public void AnimateLeaderboard2()
    {
        List<WinCompare.Result> results = new List<WinCompare.Result>(GameMaster.instance.results);
        results.Sort(WinCompare.defaultComparer(0));
        if (results.Count > 0)
        {
            // Only the first result after sorting is used; each split is formatted with
            // ConvertToRaceTime and joined with spaces into the title text, and with no results
            // the title keeps its text.
            leaderBoardTitle.text = "Splits " + string.Join(" ", WinCompare.GetSplitsFromSplitsList(results[0].split_times).ConvertAll(Appeaser.ConvertToRaceTime));
        }
    }



    public void ForceOut()
    {

        // Puts center and top 1000 units down, where Out ends, and the bottom at rest.
        MoveToOffset( -1000, true);

    }



    public void ForceLeaderboard(float scale)
    {

        center.anchoredPosition = new Vector2(0f, 0);
        top.anchoredPosition = new Vector2(0f, 0);
        bottom.anchoredPosition = new Vector2(0f, 0);

        // The true argument also finds inactive children, so every text under this object is
        // enabled except those named Starting line text.
        TMP_Text[] otherText = this.gameObject.GetComponentsInChildren<TMP_Text>(true);
        foreach (TMP_Text asset in otherText)
        {
            asset.enabled = true;

            try
            {
                if (asset.name == "Starting line text")
                {
                    asset.enabled = false;
                }
            }
            catch (Exception) { }
        }

    }

    

    public void Start()
    {
        // The debug text is turned on only when the key exists and holds 1; otherwise it keeps its
        // scene state.
        if (PlayerPrefs.HasKey("Ad_Interstitial_Debug"))
        {
            if (PlayerPrefs.GetInt("Ad_Interstitial_Debug") == 1)
            {
                debugGUI.gameObject.SetActive(true);
            }
        }
    }



    /// <summary>
    /// Going out moves center and top to the offset and keeps the bottom at rest. Coming in rests
    /// center and top and moves the bottom by the negated offset, so an offset of -500 puts the
    /// bottom at +500.
    /// </summary>
    public void MoveToOffset(float offset, bool goingOut)
    {
        if (goingOut)
        {
            center.anchoredPosition = new Vector2(0f, offset);
            top.anchoredPosition = new Vector2(0f, offset);
            bottom.anchoredPosition = new Vector2(0f, 0);
        }
        else
        {
            center.anchoredPosition = new Vector2(0f, 0);
            top.anchoredPosition = new Vector2(0f, 0);
            bottom.anchoredPosition = new Vector2(0f, -offset);
        }
    }



    public IEnumerator Out()
    {

        timer = 0;

        while (timer <= this.animateTime)
        {

            // The curve is read at elapsed seconds, so its keys need to span 0 to animateTime; a
            // curve value of 0.3 puts center and top at -300.
            float offset = this.curve.Evaluate(timer) * -1000;

            MoveToOffset(offset, true);

            timer = (timer + Time.deltaTime);

            yield return new WaitForEndOfFrame();

        }

        // The loop ends once the timer passes animateTime, which may fall short of the curve's
        // last value, so the panels are snapped to -1000.
        ForceOut();

    }



    public IEnumerator In()
    {

        timer = 0;

        while (timer <= this.animateTime)
        {

            float offset = this.curve.Evaluate(timer) * -1000;

            MoveToOffset(offset, false);

            // Time advances at half speed here, so coming in takes twice animateTime seconds.
            timer = (timer + Time.deltaTime * 0.5f);

            yield return new WaitForEndOfFrame();

        }

        // Ends with all three panels at 0.
        MoveToOffset(0, true);

    }



    public IEnumerator AnimatePieceOfLeaderboardIn(RectTransform what, float howLong)
    {

        CanvasGroup cg = what.gameObject.GetComponent<CanvasGroup>();
        if (cg != null)
        {
            cg.enabled = true;
        }

        Vector2 where = what.anchoredPosition;

        float timer = 0;

        while (timer <= howLong)
        {

            // The timer runs at half speed and the curve is read at half the timer, so the piece
            // moves for twice howLong seconds while the curve is sampled from 0 to howLong / 2. A
            // curve value of 1 puts it 25 units down.
            what.anchoredPosition = new Vector2(where.x, this.curve.Evaluate(timer * 0.5f) * -25);

            timer = (timer + Time.deltaTime * 0.5f);

            yield return new WaitForEndOfFrame();

        }

        // Snaps to y 0 whatever the curve ended on, keeping the starting x.
        what.anchoredPosition = new Vector2(where.x, 0);

    }



    public IEnumerator AnimatePieceOfLeaderboardOut(RectTransform what, float howLong)
    {

        Vector2 where = what.anchoredPosition;

        float timer = 0;

        while (timer <= howLong)
        {

            // Mirrors the in-move upward as curve value times 25, with the same half-speed timing.
            what.anchoredPosition = new Vector2(where.x, this.curve.Evaluate(timer * 0.5f) * 25);

            timer = (timer + Time.deltaTime * 0.5f);

            yield return new WaitForEndOfFrame();

        }

        CanvasGroup cg = what.gameObject.GetComponent<CanvasGroup>();
        if (cg != null)
        {
            cg.enabled = false;
        }

        // Leaves the piece 25 units below rest with its CanvasGroup disabled.
        what.anchoredPosition = new Vector2(where.x, -25);

    }



    public IEnumerator AnimateResults2()
    {
        // Waits three seconds of scaled time, then ends.
        yield return new WaitForSeconds(3);
    }



    /// <summary>
    /// The press-to-continue line shows and blinks while the results are open.
    /// </summary>
    public void ActivateContinueTimer()
    {
        continueTimer.gameObject.SetActive(true);
        blinker.StartBlink();
    }

    public void KillContinueTimer()
    {
        continueTimer.gameObject.SetActive(false);
    }

}
