/*
 * Binds one Rewired player to a set of input action assets and keeps their per-frame state
 * current. RegisterInputs fetches the player by ID, gives it the keyboard, loads the Menu,
 * Gameplay, Online and Spectate keyboard maps, applies saved user data, disables the maps and
 * hooks two Update-loop delegates. After that, the Enable and Disable methods switch single
 * keyboard map categories on and off as the game mode needs. The delegates copy each action event
 * into the matching InputActionScriptableObject, and ResetAllActions clears those copies;
 * InputRegister calls it after registration and in every LateUpdate. Methods that use player need
 * RegisterInputs to have run first, since this class sets player nowhere else.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Rewired;
using TMPro;
using UnityEngine;

[CreateAssetMenu(fileName = "InputPlayer", menuName = "ScriptableObjects/Input/InputPlayer", order = 1)]
public class InputPlayerScriptableObject : ScriptableObject
{
    /// <summary>
    /// Shared across the game: InputRegister sets it to its first player, and the action assets
    /// read it to pick which controller's bindings to name.
    /// </summary>
    public static InputPlayerScriptableObject currentPlayer;

    public int ID;
    public string Name;
    /// <summary>
    /// Of each map field, this class reads only categoryId and layoutId, passing them to LoadMap
    /// and SetMapsEnabled.
    /// </summary>
    public ControllerMap Menu;
    public ControllerMap Gameplay;
    public ControllerMap Online;
    public ControllerMap Spectate;
    /// <summary>
    /// The actions this player reports on. The event handlers find entries by ID with
    /// FirstOrDefault, so only the first asset with a given ID is updated.
    /// </summary>
    public List<InputActionScriptableObject> InputActions;
    [System.NonSerialized]
    public bool isUsingController;
    [System.NonSerialized]
    public bool isUsingKeyboard;
    [System.NonSerialized]
    public bool isUsingJoystick;
    [System.NonSerialized]
    public Player player;
    /// <summary>
    /// GameplayEnabled and LevelEditorEnabled follow the matching Enable and Disable calls below;
    /// this class never changes PhotoModeEnabled.
    /// </summary>
    public bool GameplayEnabled;
    public bool LevelEditorEnabled;
    public bool PhotoModeEnabled;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterInputs()
    {
        this.player = ReInput.players.GetPlayer(this.ID);
        this.AttachKeyboard();
        // The Menu map is loaded with its enabled argument false, and the other three with true.
        this.player.controllers.maps.LoadMap(ControllerType.Keyboard, 0, this.Menu.categoryId, this.Menu.layoutId, false);
        this.player.controllers.maps.LoadMap(ControllerType.Keyboard, 0, this.Gameplay.categoryId, this.Gameplay.layoutId, true);
        this.player.controllers.maps.LoadMap(ControllerType.Keyboard, 0, this.Online.categoryId, this.Online.layoutId, true);
        this.player.controllers.maps.LoadMap(ControllerType.Keyboard, 0, this.Spectate.categoryId, this.Spectate.layoutId, true);
        // The user's saved maps then replace these defaults, each keeping the enabled state of the
        // map it replaces.
        if (ReInput.userDataStore != null)
        {
            ReInput.userDataStore.LoadControllerData(this.ID, ControllerType.Keyboard, 0);
        }
        // Keyboard, mouse and joystick maps are then passed to SetMapsEnabled(false, ..., -1);
        // after this, the Enable methods below switch single categories on.
        this.player.controllers.maps.SetMapsEnabled(false, ControllerType.Keyboard, -1);
        this.player.controllers.maps.SetMapsEnabled(false, ControllerType.Mouse, -1);
        this.player.controllers.maps.SetMapsEnabled(false, ControllerType.Joystick, -1);
        // Both delegates receive every Update-loop action event of this player: one copies the
        // axis, and the other sets the button flags.
        this.player.AddInputEventDelegate(this.OnAxixUpdate, UpdateLoopType.Update, InputActionEventType.Update);
        this.player.AddInputEventDelegate(this.OnInputAction, UpdateLoopType.Update, InputActionEventType.Update);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DeregisterInputs()
    {
        // Undoes the delegate hooks from RegisterInputs; the loaded maps stay on the player but
        // are switched off.
        this.player.controllers.maps.SetAllMapsEnabled(false);
        this.player.RemoveInputEventDelegate(this.OnAxixUpdate);
        this.player.RemoveInputEventDelegate(this.OnInputAction);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AttachKeyboard()
    {
        // Fetches keyboard id 0. If ReInput has none, the player is left without a keyboard, and
        // the map loads in RegisterInputs still run.
        Controller firstController = ReInput.controllers.GetController(ControllerType.Keyboard, 0);
        if (firstController != null)
        {
            this.player.controllers.AddController(firstController, true);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DisableAllInput()
    {
        this.player.controllers.maps.SetAllMapsEnabled(false);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EnableAllInput()
    {
        this.player.controllers.maps.SetAllMapsEnabled(true);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetAllActions()
    {
        foreach (InputActionScriptableObject inputActionScriptableObject in this.InputActions)
        {
            inputActionScriptableObject.SetAllFalse();
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DisableGameplayInput()
    {
        // Only the keyboard maps of this category change; mouse and joystick maps keep their
        // state.
        this.player.controllers.maps.SetMapsEnabled(false, ControllerType.Keyboard, this.Gameplay.categoryId);
        this.GameplayEnabled = false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EnableGameplayInput()
    {
        this.player.controllers.maps.SetMapsEnabled(true, ControllerType.Keyboard, this.Gameplay.categoryId);
        this.GameplayEnabled = true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DisableAdventureInput()
    {
        // Adventure input uses the Online map's category.
        this.player.controllers.maps.SetMapsEnabled(false, ControllerType.Keyboard, this.Online.categoryId);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EnableAdventureInput()
    {
        this.player.controllers.maps.SetMapsEnabled(true, ControllerType.Keyboard, this.Online.categoryId);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DisableSpectateInput()
    {
        this.player.controllers.maps.SetMapsEnabled(false, ControllerType.Keyboard, this.Spectate.categoryId);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EnableSpectateInput()
    {
        this.player.controllers.maps.SetMapsEnabled(true, ControllerType.Keyboard, this.Spectate.categoryId);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DisableLevelEditorInput()
    {
        // Level editor input uses the Menu map's category, and LevelEditorEnabled records its
        // state.
        this.player.controllers.maps.SetMapsEnabled(false, ControllerType.Keyboard, this.Menu.categoryId);
        this.LevelEditorEnabled = false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EnableLevelEditorInput()
    {
        this.player.controllers.maps.SetMapsEnabled(true, ControllerType.Keyboard, this.Menu.categoryId);
        this.LevelEditorEnabled = true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsPressingAnyButton()
    {
        return this.player.GetAnyButton();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Controller GetLastActiveController()
    {
        return this.player.controllers.GetLastActiveController();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAxixUpdate(InputActionEventData eventData)
    {
        // An event for an action that has no matching asset is ignored.
        InputActionScriptableObject inputActionScriptableObject = this.InputActions.FirstOrDefault((InputActionScriptableObject i) => i.ID == eventData.actionId);
        if (inputActionScriptableObject == null)
        {
            return;
        }
        inputActionScriptableObject.axis = eventData.GetAxis();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputAction(InputActionEventData eventData)
    {
        InputActionScriptableObject inputActionScriptableObject = this.InputActions.FirstOrDefault((InputActionScriptableObject i) => i.ID == eventData.actionId);
        if (inputActionScriptableObject == null)
        {
            return;
        }
        // Flags are only ever set true here; ResetAllActions clears them once the frame's scripts
        // have read them.
        bool useAsButton = inputActionScriptableObject.UseAsButton;
        // With UseAsButton, down and up are also split by direction. For example, with
        // UseNegativeInput set, pressing the negative side sets buttonDown and negativeButtonDown,
        // while positiveButtonDown stays false.
        if (useAsButton)
        {
            bool useNegativeInput = inputActionScriptableObject.UseNegativeInput;
            if (useNegativeInput)
            {
                bool isNegativeButtonDown = eventData.GetNegativeButtonDown();
                if (isNegativeButtonDown)
                {
                    inputActionScriptableObject.buttonDown = true;
                    inputActionScriptableObject.negativeButtonDown = true;
                }
                bool isNegativeButtonUp = eventData.GetNegativeButtonUp();
                if (isNegativeButtonUp)
                {
                    inputActionScriptableObject.buttonUp = true;
                    inputActionScriptableObject.negativeButtonUp = true;
                }
            }
            bool isPositiveButtonDown = eventData.GetButtonDown();
            if (isPositiveButtonDown)
            {
                inputActionScriptableObject.buttonDown = true;
                inputActionScriptableObject.positiveButtonDown = true;
            }
            bool isPositiveButtonUp = eventData.GetButtonUp();
            if (isPositiveButtonUp)
            {
                inputActionScriptableObject.buttonUp = true;
                inputActionScriptableObject.positiveButtonUp = true;
            }
        }
        else
        {
            // Without UseAsButton, only the combined buttonDown and buttonUp are set.
            bool isButtonDown = eventData.GetButtonDown();
            if (isButtonDown)
            {
                inputActionScriptableObject.buttonDown = true;
            }
            bool isButtonUp = eventData.GetButtonUp();
            if (isButtonUp)
            {
                inputActionScriptableObject.buttonUp = true;
            }
        }
    }

    [Header("Bindings Screen")]
    public string PlayerName;
    public PlayerController PlayerController;
    /// <summary>
    /// The binding rows the bindings screen shows for this player.
    /// </summary>
    [System.NonSerialized]
    public List<GameObject> PlayerInputGrid = new List<GameObject>();
    [System.NonSerialized]
    public bool isDisabled;

    /// <summary>
    /// The same object as player, so it is null before RegisterInputs.
    /// </summary>
    public Player InputPlayer
    {
        get { return this.player; }
    }

    /// <summary>
    /// Turning a player off disables all its maps; turning it on enables them again.
    /// </summary>
    public bool IsDisabled
    {
        get { return this.isDisabled; }
        set
        {
            this.isDisabled = value;
            if (value)
            {
                this.DisableAllInput();
            }
            else
            {
                this.EnableAllInput();
            }
        }
    }

    /// <summary>
    /// ButtonA is true on the frame any of the player's buttons goes down.
    /// </summary>
    public InputState GetCurrentInputState()
    {
        return new InputState { ButtonA = this.player.GetAnyButtonDown() };
    }

    public struct InputState
    {
        public bool ButtonA;
    }
}
