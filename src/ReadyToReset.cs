/*
 * Tracks one player's end-of-race state and drives the keys, messages and network events for
 * resetting, dying, timing out and finishing. GiveMaster must run after Awake and before Update,
 * because Update reads the master's state and keybinds every frame. In the editor, holding the
 * ready key during Stop sets ready, and during Go it blows up the car; outside the editor, the
 * kill key blows up the car during Go. The Set...Results methods clear ready, fill in the level's
 * finishing points and raise SetPosition events. HeyYouHitATrigger hands checkpoint hits to the
 * host's master, or sends them over the network from a client.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Rewired;
using System;

public class ReadyToReset : MonoBehaviour
{
    [Header("References")]
    [SerializeField]public LevelScriptableObject GlobalLevel;

    public PlayerScreenPointer screenPointer;

    /// <summary>
    /// Cleared by the timeout, death and finish result methods. It is set by holding the key during
    /// the editor's Stop state, or by ReadyAfter once its delay has passed.
    /// </summary>
    public bool ready = false;

    public DamageCharacterScript character;
    public DamageCarScript damage;

    public TimeTicker ticker;

    /// <summary>
    /// Set to true the first time photo mode is seen in the editor, and never cleared in this
    /// class. From then on, holding the ready key during Go no longer blows up the car.
    /// </summary>
    public bool photomodeIsActiveSoDontKillManually;

    public bool hasStarted = false;

    public PlayerManager manager;
    public GameMaster master;

    public New_ControlCar cc;

    public bool finished = false;
    public bool actuallyFinished = false;

    public int index;

    public List<GameObject> allTriggers = new List<GameObject>();

    /// <summary>
    /// Counts up in FixedUpdate, but only while armTimeOutTicker is true. The indicators get
    /// timeOutHowMuchTime minus this count; for example, 15 minus 4.5 shows 10.5 left.
    /// </summary>
    public float timeOutTicker = 0f;
    public bool armTimeOutTicker;
    public float timeOutHowMuchTime = 15f;
    public bool allowTimeoutTicker = true;


    /// <summary>
    /// Set by ExternalKill. While it is true, the manual kill key is ignored outside the editor.
    /// </summary>
    public bool externalKilled = false;
    public bool killedByKillBlock = false;


    /// <summary>
    /// Both coroutines run on Sterling.instance, so they are stopped there. Keeping them lets a new
    /// split or invert message stop the one still showing instead of stacking on top of it.
    /// </summary>
    public Coroutine splitCorotuine;
    public Coroutine steeringCoroutine;

    public float invertMessageTicker = 3f;
    public string invertSteeringString;
    public string invertArmsUpString;

    public void Awake()
    {
        // The manager must be fetched first, because the character's damage script is found
        // through it.
        manager = gameObject.GetComponent<PlayerManager>();
        character = manager.character.GetComponent<DamageCharacterScript>();

        cc = gameObject.GetComponent<New_ControlCar>();
    }

    public void GiveMaster(GameMaster yaboi, int yaindex)
    {

        master = yaboi;
        index = yaindex;
        // The screen pointer comes from the shared Sterling instance, not from this player's own
        // object.
        screenPointer = Sterling.instance.screenPointerObject.GetComponent<PlayerScreenPointer>();

        // The invert message strings are read once here, so keybind text that changes after this
        // call is not picked up.
        invertSteeringString = master.keybinder.getInvertSteering;
        invertArmsUpString = master.keybinder.getInvertArmsUp;
    }

    //internal purpose
    public GameMaster GetMaster()
    {
        return master;
    }

    public void WakeScreenPointer()
    {
        screenPointer.masterSays = true;
    }

    public void GetRidOfTimeOutTicker()
    {
        // Stops the count and sets it back to zero, so the next arming starts from the full
        // timeout.
        armTimeOutTicker = false;
        timeOutTicker = 0f;
    }

    public void OverrideTimeoutTicker(float time)
    {
        // Changes only the limit. A count already running keeps its value, so the remaining time
        // shown jumps by the difference.
        timeOutHowMuchTime = time;
    }

    public void ExternalKill()
    {
        externalKilled = true;
    }

    public void ShowPressToContinueToResultsScreenText(string where)
    {
        ActivateKillIndicator.instance.LanguageGiven("translation_pressRToContinue");
    }


    //custom timeout methods
    public void FixedUpdate()
    {
        //used for timeout
        if (armTimeOutTicker)
        {
            // Uses the fixed step, so the timeout follows physics time. Once the count passes the
            // limit, the remaining time passed on goes below zero, because this method does not
            // disarm itself.
            timeOutTicker += Time.fixedDeltaTime;

            //do client side visuals
            ActivateKillIndicator.instance.UpdateOtherTimeOutIndicator(timeOutHowMuchTime - timeOutTicker);
            ActivateKillIndicator.instance.UpdateTimeOutIndicator(timeOutHowMuchTime - timeOutTicker, true);
        }
    }
    public void Update()
    {
        //used for early kill
        if (!GlobalLevel.IsEditor && master.statesScript.state == GameMaster.State.Go && !externalKilled)
        {
            //if not in editor, and state is go
            if (Input.GetKeyDown(master.keybinder.getKilled))
            {
                // Outside the editor, the kill key blows up the car only during Go, only when no
                // external kill was flagged, and only while this player's photo mode is off.
                if (manager.statesScript.photoModeActive == false)
                {
                    damage.BlowUp();
                }
                
                
            }
        }

        //switch the map or server just for debug
        if (Input.GetKeyDown(KeyCode.L))
        {
            // Only the host switches the map: it raises SwitchMap to the other players, then
            // switches locally.
            if (ConnectionProperties.AmIHost)
            {
                NetworkingManager.RaiseEvent((byte)NetworkEvent.SwitchMap, "yes please", true);
                GameMaster.instance.SwitchMapToIParticipate("Drive-BetterWeathering[Official - Server]");
            }
                
        }

        if (Input.GetKeyDown(KeyCode.O))
        {
            // Photo mode is offered only when a photo mode key is bound in the keybinder.
            if(GameMaster.instance.keybinder.getPhotoMode != null)
            {
                PhotoModeHandler.instance.CheckForActivate();
            }
            
        }
        //show hidden blocks
        if (Input.GetKeyDown(KeyCode.K))
        {
            // Logs whatever ShowAllInvisibleBlocks returns.
            Debug.Log(BlockReferenceManager.instance.ShowAllInvisibleBlocks());
        }
        //debug
        if (Input.GetKeyDown(KeyCode.J))
        {
            CamStates.instance.UpdateConsoleDebug();
        }

        //im ready to reset text things (Hold X)
        if (master.hasGivenText == false && !GlobalLevel.IsEditor)
        {

            // Starts as true, and each failing condition below sets it to false. The text shows
            // only when every check passes and the player is not yet ready.
            bool textIsSafe = true;

            //dont show if in photomode
            //dont show if not in "stop"
            //dont show if already ready (doesnt matter)
            //dont show if on terminal intersection
            //dont show if finished (doesnt matter)

            //if in photo
            if (manager.statesScript.photoModeActive)
            {
                //dont show console messages
                textIsSafe = false;
            }

            //if not in stop
            if (master.statesScript.state != GameMaster.State.Stop)
            {
                textIsSafe = false;
            }


            //if on terminal
            if (manager.terminalIntersection == true)
            {
                textIsSafe = false;
            }

            if (ready == false && textIsSafe == true)
            {
                ActivateKillIndicator.instance.SetPressToKillText(master.keybinder.getRestartString + " to be ready!");
            }
            

            // Set whether or not the text was shown, so this check runs only once until
            // hasGivenText is cleared.
            master.hasGivenText = true;
        }

        // if in editor
        if (GlobalLevel.IsEditor)
        {
            //have red block manually set checker
            if (photomodeIsActiveSoDontKillManually == false)
            {
                if (manager.statesScript.photoModeActive == true)
                {
                    // Once set, this flag stays set for the rest of this component's life.
                    photomodeIsActiveSoDontKillManually = true;
                }
            }


            //code for editor
            if (master.statesScript.state == GameMaster.State.Stop)
            {
                // During Stop, ready follows the key every frame: true while the key is held,
                // false as soon as it is let go.
                ready = Input.GetKey(key: master.keybinder.getReadyToReset);
            }
            else
            {
                
                // Outside Stop, the same key acts as a kill, but only during Go and only if photo
                // mode has never been seen.
                if (Input.GetKey(key: master.keybinder.getReadyToReset) && master.statesScript.state == GameMaster.State.Go && photomodeIsActiveSoDontKillManually == false)
                {
                    cc.damageCarScript.BlowUp();
                }
                
            }
        }
    }

    public bool IsReady()
    {
        return ready;
    }

    /// <summary>
    /// Marks the player ready to reset once the delay has passed.
    /// </summary>
    public void DoReset(float delay)
    {
        // Each call starts its own coroutine and none is stopped. A pending coroutine can
        // therefore still set ready after a results method has cleared it.
        StartCoroutine(ReadyAfter(delay));
    }

    public IEnumerator ReadyAfter(float delay)
    {
        yield return new WaitForSeconds(delay);
        ready = true;
    }

    /// <summary>
    /// Cheers a landing that the anti-roll caught.
    /// </summary>
    public void CatchFunction()
    {
        // The message runs on Sterling's coroutine runner, not on this component.
        Sterling.instance.StartCoroutine(Sterling.instance.ShowMessage(CY_Colour.uiYellow, CY_Colour.uiRed, "CATCH!"));
    }

    public void KillByKillBlock()
    {
        killedByKillBlock = true;
    }

    public void DisableRaceGUI()
    {
        Sterling.instance.NoRaceUI();
    }

    public void SetLocalTimeOutResults()
    {
        ready = false;

        Sterling.instance.TimeoutMessage();
        // The leader (index 1) gets zero finishing points. Anyone else gets one less than the
        // highest-position value; for example, 10 gives 9.
        if (manager.liveLeaderBoardIndex == 1)
        {
            GlobalLevel.zpoForFinishing = 0;
        }
        else
        {
            GlobalLevel.zpoForFinishing = GlobalLevel.zpoForHighestPosition - 1;
        }
        // Raises one SetPosition event with points -1, then a second one with the finishing
        // points, both using position 59.
        SetPosition(59, -1);
        NetworkingManager.RaiseEvent((byte)NetworkEvent.SetPosition, 59 + ":" + GlobalLevel.zpoForFinishing, true);
        ActivateKillIndicator.instance.LanguageGiven("translation_raceTimedOut", true, "", true);

        ShowPressToContinueToResultsScreenText("SetLocalTimeOutResults");
    }

    public void SetLocalDeadResults(String deathReason_TranslationKey)
    {
        ready = false;

        Sterling.instance.SetYouDied();
        if (manager.liveLeaderBoardIndex == 1)
        {
            GlobalLevel.zpoForFinishing = 0;
        }
        else
        {
            GlobalLevel.zpoForFinishing = GlobalLevel.zpoForHighestPosition - 1;
        }
        // The death reason key goes both to the debug text and to the kill indicator.
        DebugTextManager.instance.text_deathReason.translationKey = deathReason_TranslationKey;
        // A death uses position 60, where a timeout uses 59. Like the timeout, it raises
        // SetPosition twice.
        SetPosition(60, -1);
        NetworkingManager.RaiseEvent((byte)NetworkEvent.SetPosition, 60 + ":" + GlobalLevel.zpoForFinishing, true);
        ActivateKillIndicator.instance.LanguageGiven(deathReason_TranslationKey, true, "", true);

        ShowPressToContinueToResultsScreenText("SetLocalDeadResults");

        manager.reset.GetMaster().ProcessLogger("killed", "somehow");
    }
    //for not finishing checkpoints
    public void UpdateCheckpointResults()
    {
        // Unlike the other result methods, this one changes only the UI and raises no network
        // event.
        Sterling.instance.GetLightbar();
        Sterling.instance.SetPosition(19);
    }

    public void SetLocalResults(float time)
    {
        // ready is cleared even when finished is already true. The rest runs only while finished
        // is false, and this method sets actuallyFinished, not finished.
        ready = false;
        if (!finished)
        {
            ActivateKillIndicator.instance.SetRaceTime(time);
            actuallyFinished = true;
            // The finish is raised to the network and also passed straight to the local players
            // list, both times using the car's network name.
            NetworkingManager.RaiseEvent((byte)NetworkEvent.FinishedRaceEvent, cc.netName, true);
            manager.players.FinishRaceEvent(cc.netName);
            // Online the result goes to the lobby's leaderboard.
            if (ZeepkistClient.ZeepkistNetwork.NetworkClient != null && ZeepkistClient.ZeepkistNetwork.IsConnectedToGame)
            {
                // Posted only when a network client exists and is connected. It sends the level
                // ID, the time and the master's checkpoint count.
                ZeepkistClient.ZeepkistNetwork.LocalPlayer.SetLocalResult(ZeepkistClient.LevelData.LevelDataArray.LevelUID, time, master.GetCheckpointCount());
            }

            //debug message for finish if online
            if (ConnectionProperties.IsOnline)
            {
                Sterling.instance.StartCoroutine(Sterling.instance.ShowMessage(CY_Colour.uiYellow, CY_Colour.uiRed, Sterling.instance.yourFinishTime + "\nMASTER: " + name + " has finished."));
            }
        }
    }
    /// <summary>
    /// Packs both numbers as position:points; for example, 59 and -1 give 59:-1.
    /// </summary>
    public void SetPosition(int position, int points)
    {
        //RaceUI set event will show UI
        NetworkingManager.RaiseEvent((byte)NetworkEvent.SetPosition, position.ToString() + ":" + points.ToString(), true);
    }

    public void HeyYouHitATrigger(bool isFinish, GameObject theTrigger, float timeOffset, Vector3 planePosition, Vector3 planeOrientation, Vector3 zeepkistPosition, Vector3 zeepkistOrientation, Vector3 pointOnPlane, string extraDebugText, float velocityKMH)
    {

        //if on or after "min"
        if (AnimatedCountdown.instance.inputIsActive == true)
        {
            //do the ticker stuff
            if (finished == false)
            {
                // The trigger time is the ticker plus the sub-step offset passed in; for example,
                // 12.34 plus 0.01 gives 12.35. Nothing is recorded before the countdown's input is
                // active or after finished is set.
                float time = ticker.GetTicker() + timeOffset;


                //updates checkpoint debug message
                master.DebugAddStringToRaceCheckpointHolder(Sterling.instance.NumberToTime(time) + " " + theTrigger.name + " (PT: " + Sterling.instance.NumberToTime(timeOffset) + ")" + extraDebugText);

                // The host processes the hit itself. A client joins all the values with dashes and
                // sends them in a ReportTrigger event for the host to handle.
                if (ConnectionProperties.AmIHost)
                {
                    //start processing
                    master.StartProcessingTrigger(cc.netName, theTrigger, time, isFinish, planePosition, planeOrientation, zeepkistPosition, zeepkistOrientation, pointOnPlane, velocityKMH);

                }
                else
                {
                    //client
                    NetworkingManager.RaiseEvent((byte)NetworkEvent.ReportTrigger, theTrigger.transform.position + "-" + planePosition + "-" + planeOrientation + "-" + time + "-" + theTrigger.name + "-" + isFinish + "-" + zeepkistPosition + "-" + zeepkistOrientation + "-" + pointOnPlane + "-" + velocityKMH, true);
                }

            }

        }
    }

    //Invert controls function here

    public void DoInvertControlsMessage()
    {
        // This always shows the steering message, never the arms-up one.
        ShowInvertSteeringCoroutine(invertSteeringString, true);
    }

    public void ShowInvertSteeringCoroutine(string message, bool isSteeringString)
    {
        


        // Both branches store their coroutine in steeringCoroutine, so a steering message and an
        // arms-up message replace each other rather than both showing.
        if(isSteeringString == true)
        {


            // Stopping the old message first keeps a quick toggle from leaving the earlier message
            // running over the new one.
            if (steeringCoroutine != null)
            {
                //if a steering corotuine instance already exists
                Sterling.instance.StopCoroutine(steeringCoroutine);

            }


            if (master.invertTying == true)
            {
                // The text reflects the master's current invertTying state: yellow when inverted,
                // red when not.
                steeringCoroutine = Sterling.instance.StartCoroutine(Sterling.instance.ShowMessage(CY_Colour.uiYellow, CY_Colour.uiRed, "INVERTED", invertMessageTicker));

            }
            else
            {
                steeringCoroutine = Sterling.instance.StartCoroutine(Sterling.instance.ShowMessage(CY_Colour.uiRed, CY_Colour.uiRed, "NOT INVERTED", invertMessageTicker));
            }


        }
        else
        {
            if (steeringCoroutine != null)
            {
                //if a steering corotuine instance already exists
                Sterling.instance.StopCoroutine(steeringCoroutine);

            }


            // Same pattern as the steering branch, driven by the master's invertArmsUp flag.
            if (master.invertArmsUp == true)
            {
                steeringCoroutine = Sterling.instance.StartCoroutine(Sterling.instance.ShowMessage(CY_Colour.uiYellow, CY_Colour.uiRed, "ARM-UPS INVERTED", invertMessageTicker));

            }
            else
            {
                steeringCoroutine = Sterling.instance.StartCoroutine(Sterling.instance.ShowMessage(CY_Colour.uiRed, CY_Colour.uiRed, "ARMS-UP NORMAL", invertMessageTicker));
            }
        }

    }

    /// <summary>
    /// Yields once after starting the message, so the split shows for 8 seconds on Sterling
    /// whatever happens to this coroutine.
    /// </summary>
    public IEnumerator ShowSplitTime(string split, string splitDelta, Color color, string velocity, string velocityDelta, Color velocityColor)
    {
        if (finished == false)
        {
            if (splitCorotuine != null)
            {
                //if a split corotuine instance already exists
                Sterling.instance.StopCoroutine(splitCorotuine);

            }
            // Joins the split, its delta, the velocity and the velocity delta into one multi-line
            // message, each with its own colour.
            splitCorotuine = Sterling.instance.StartCoroutine(Sterling.instance.ShowMessage(CY_Colour.uiYellow, CY_Colour.uiRed, split + "\n" + splitDelta + "\n" + velocity + "\n" + "\n\nDEBUG " + velocityDelta, 8f, color, velocityColor, true));
        }
        yield return null;
    }
}
