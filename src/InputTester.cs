/*
 * Test component for Rewired controllers: Start subscribes handlers to the connect, pre-disconnect
 * and disconnect events, OnGUI draws a button that calls AssignJoysticksToPlayers, and two helpers
 * check the players' joystick counts.
 */
using UnityEngine;
using Rewired;

public class InputTester : MonoBehaviour {
    [ManualHookAttribute]
    public void Start() {
        ReInput.ControllerDisconnectedEvent += ReInput_ControllerDisconnectedEvent;
        ReInput.ControllerPreDisconnectEvent += ReInput_ControllerPreDisconnectEvent;
        ReInput.ControllerConnectedEvent += ReInput_ControllerConnectedEvent;
    }
    public void OnGUI() {
        // Custom controls
        bool doAssign = GUI.Button(new Rect(100, 400, 100, 100), "Manual\nAssign");
        // GUI.Button returns true only for the event of the click, so each press calls the
        // assignment once.
        if(doAssign) AssignJoysticksToPlayers();
    }

	
    public void ReInput_ControllerPreDisconnectEvent(ControllerStatusChangedEventArgs obj) {
    }

    public void ReInput_ControllerDisconnectedEvent(ControllerStatusChangedEventArgs obj) {
    }

    public void ReInput_ControllerConnectedEvent(ControllerStatusChangedEventArgs obj) {
    }

    public void AssignJoysticksToPlayers() {
    }

    /// <summary>
    /// Returns the first player, in ReInput's list order, with no joystick, or null.
    /// </summary>
    public Player FindPlayerWithoutJoystick() {
        foreach(var player in ReInput.players.Players) {
            if(player.controllers.joystickCount == 0) return player;
        }
        return null;
    }

    /// <summary>
    /// True also when there are no players.
    /// </summary>
    public bool DoAllPlayersHaveJoysticks() {
        foreach(var player in ReInput.players.Players) {
            if(player.controllers.joystickCount == 0) return false;
        }
        return true;
    }
}
