/*
 * Tracks which human players lost a gamepad and drives the disconnected-controller overlay from
 * that list. OnEnable and OnDisable attach and detach the handlers on ReInput's static controller
 * events. Those handlers add player indices to DisconnectedPlayers or take them out. Update reads
 * the list each frame to show or hide ControllerDisconnectedUI, and drops entries whose player is
 * not playing. The disconnect handler and Update act only while ReplayRecorder.current.isPlayback
 * is true.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Rewired;
using TMPro;
using UnityEngine;

public class ControllerDisconnectionHandler : MonoBehaviour
{
    [Header("References")]
    [SerializeField]
    public ControllerDisconnectedUI ControllerDisconnectedUI;
    [SerializeField]
    public PauseMenuUI PauseMenuUI;

    /// <summary>
    /// Holds indices into the list returned by ReInput.players.GetPlayers(true), and may hold the
    /// same index more than once.
    /// </summary>
    public List<int> DisconnectedPlayers = new List<int>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnEnable()
    {
        ReInput.ControllerConnectedEvent += ReInput_ControllerConnectedEvent;
        // The same handler is hooked to both the pre-disconnect and the disconnect event, so one
        // unplug can add a player twice.
        ReInput.ControllerPreDisconnectEvent += ReInput_ControllerDisconnectedEvent;
        ReInput.ControllerDisconnectedEvent += ReInput_ControllerDisconnectedEvent;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDisable()
    {
        ReInput.ControllerConnectedEvent -= ReInput_ControllerConnectedEvent;
        ReInput.ControllerPreDisconnectEvent -= ReInput_ControllerDisconnectedEvent;
        ReInput.ControllerDisconnectedEvent -= ReInput_ControllerDisconnectedEvent;
    }

    private void ReInput_ControllerConnectedEvent(ControllerStatusChangedEventArgs args)
    {
        if (args.controller == null)
        {
            return;
        }

        IList<Player> humanPlayers = ReInput.players.GetPlayers(true);
        for (int i = 0; i < humanPlayers.Count; i++)
        {
            if (humanPlayers[i].controllers.Controllers.Contains(args.controller))
            {
                // RemoveAll clears every copy of the index, because the disconnect handler may
                // have added it twice.
                DisconnectedPlayers.RemoveAll(p => p == i);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ReInput_ControllerDisconnectedEvent(ControllerStatusChangedEventArgs args)
    {
        if (!ReplayRecorder.current.isPlayback)
        {
            return;
        }

        // Losing a keyboard or mouse never opens the overlay; only other controller types go on to
        // the player scan.
        if (args.controllerType == ControllerType.Keyboard || args.controllerType == ControllerType.Mouse)
        {
            return;
        }

        if (args.controller == null)
        {
            return;
        }

        IList<Player> humanPlayers = ReInput.players.GetPlayers(true);
        for (int i = 0; i < humanPlayers.Count; i++)
        {
            // Players that are not currently playing are skipped, so an idle slot never triggers
            // the overlay.
            if (!humanPlayers[i].isPlaying)
            {
                continue;
            }

            IEnumerable<Controller> controllers = humanPlayers[i].controllers.Controllers;
            if (controllers.Contains(args.controller))
            {
                DisconnectedPlayers.Add(i);
            }
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Controllers_ControllerAddedEvent(ControllerAssignmentChangedEventArgs args)
    {
        if (!ReplayRecorder.current.isPlayback)
        {
            return;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Controllers_ControllerRemovedEvent(ControllerAssignmentChangedEventArgs args)
    {
        if (!ReplayRecorder.current.isPlayback)
        {
            return;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
        if (!ReplayRecorder.current.isPlayback)
        {
            return;
        }

        if (PauseMenuUI == null)
        {
            return;
        }

        // While the pause menu animates, both the overlay state and the list stay as they are for
        // that frame.
        if (PauseMenuUI.animationInProgress)
        {
            return;
        }

        Debug.Log("Update ControllerDisconnectionHandler");

        // The overlay follows the list every frame. A player leaves the list once its controller
        // connects again or GetPlayer reports it no longer playing.
        if (DisconnectedPlayers.Count > 0)
        {
            ControllerDisconnectedUI.StartShowingUI();
        }
        else
        {
            ControllerDisconnectedUI.StopShowingUI();
        }

        // Pruning runs after the overlay has been set, so an entry removed here changes the
        // overlay only on the next frame.
        Rewired.Player myPlayer;
        for (int i = 0; i < DisconnectedPlayers.Count; i++)
        {
            myPlayer = ReInput.players.GetPlayer(DisconnectedPlayers[i]);
            if (!myPlayer.isPlaying)
            {
                // Decrementing i makes the next pass check slot i again, which now holds the
                // following entry. For example, with [0, 2] and player 0 idle, 0 is removed and 2
                // is checked next.
                DisconnectedPlayers.RemoveAt(i--);
            }
        }
    }
}
