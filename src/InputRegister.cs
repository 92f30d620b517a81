using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Rewired;
using UnityEngine;

/// <summary>
/// Registers every configured input player at startup. In TestMode it also draws each action's live
/// state in a scrolling debug panel. It runs after the other scripts, so their LateUpdate still
/// reads the frame's actions before its LateUpdate clears them.
/// </summary>
[DefaultExecutionOrder(1000)]
public class InputRegister : MonoBehaviour
{
    public List<InputPlayerScriptableObject> Inputs;

    public bool TestMode;
    public bool SpecialKeys;
    public Vector2 scroll = default;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
        // Each player is registered first, then its action flags are cleared, so no flag left set
        // in memory carries into the session.
        for (int i = 0; i < Inputs.Count; i++)
        {
            Inputs[i].RegisterInputs();
            Inputs[i].ResetAllActions();
        }
        // The first configured player is the one that menus, prompts and the race follow.
        InputPlayerScriptableObject.currentPlayer = Inputs[0];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnGUI()
    {
        if (!TestMode)
        {
            return;
        }

        GUIStyle guistylez = new GUIStyle();
        guistylez.normal.background = Texture2D.whiteTexture;

        // A zero-alpha tint hides the white background texture assigned to the style above.
        GUI.backgroundColor = new Color(0f, 0f, 0f, 0f);
        // The panel is 200 pixels wide and full screen height. The scroll position lives in a
        // field so it survives between OnGUI calls.
        GUILayout.BeginArea(new Rect(0f, 0f, 200f, Screen.height), guistylez);
        this.scroll = GUILayout.BeginScrollView(this.scroll);
        foreach (InputPlayerScriptableObject inputPlayerScriptableObject in this.Inputs)
        {
            // The descriptive name is appended only when it differs from the player name.
            GUILayout.Label("Player: " + ((inputPlayerScriptableObject.player.name == null) ? "" : inputPlayerScriptableObject.player.name) + ((inputPlayerScriptableObject.player.name == inputPlayerScriptableObject.player.descriptiveName) ? "" : (" - " + inputPlayerScriptableObject.player.descriptiveName)), new GUILayoutOption[0]);
            foreach (InputActionScriptableObject inputActionScriptableObject in inputPlayerScriptableObject.InputActions)
            {
                GUILayout.Label("Action: " + inputActionScriptableObject.Name, new GUILayoutOption[0]);
                GUILayout.Label("buttonDown: " + inputActionScriptableObject.buttonDown, new GUILayoutOption[0]);
                GUILayout.Label("buttonUp: " + inputActionScriptableObject.buttonUp, new GUILayoutOption[0]);
                GUILayout.Label("buttonHeld: " + inputActionScriptableObject.buttonHeld, new GUILayoutOption[0]);
                GUILayout.Label("axis: " + inputActionScriptableObject.axis, new GUILayoutOption[0]);
                GUILayout.Label("", new GUILayoutOption[0]);
            }
        }
        GUILayout.EndScrollView();
        GUILayout.EndArea();
    }

    /// <summary>
    /// The action flags hold what happened this frame, so they are cleared once every script has
    /// read them.
    /// </summary>
    public void LateUpdate()
    {
        for (int i = 0; i < Inputs.Count; i++)
        {
            Inputs[i].ResetAllActions();
        }
    }
}
