/*
 * Pause menu whose visible buttons depend on the player's game state. Opening first shows the
 * right holders through OnGameSettingsChanged and then fires the continue button's click
 * listeners. The button handlers close the menu and hand off to PauseHandler, the settings screen
 * or the scene loader. Quitting runs as a coroutine guarded by IsQuitting, and every close saves
 * the player settings.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using ZeepkistClient;

public class PauseMenuUI : BaseUI {
    [Header("References")]
    [SerializeField] public GameMaster GameMaster;
    [SerializeField] public EnableFlyingCamera2 SpectatorCamera;
    [SerializeField] public LevelScriptableObject GlobalLevel;
    [SerializeField] public PauseHandler PauseHandler;
    [SerializeField] public SettingsUI SettingsUI;
    [Header("Buttons")]
    [SerializeField] public GameObject ContinueHolder;
    [SerializeField] public GameObject ResetHolder;
    [SerializeField] public GameObject PhotoModeHolder;
    [SerializeField] public GameObject HostControlHolder;
    [SerializeField] public GameObject QuitHolder;
    [SerializeField] public GameObject MuteHolder;
    [Header("Generic Buttons")]
    [SerializeField] public GenericButton ContinueButton;
    [SerializeField] public GenericButton ResetButton;
    [SerializeField] public GenericButton PhotoModeButton;
    [SerializeField] public GenericButton HostControlButton;
    [SerializeField] public GenericButton QuitButton;
    [SerializeField] public GenericButton MuteButton;
    [SerializeField] public GenericButton SettingsButton;
    [Header("Button Texts")]
    [SerializeField] public TMP_Text ContinueText;
    [SerializeField] public TMP_Text PhotomodeText;
    [SerializeField] public TMP_Text QuitText;
    public PlayerManager PlayerManager;
    public GenericButton LastButton;
    public bool IsQuitting;
    public bool animationInProgress;

    public override void Awake() {
        base.Awake();
        // Gives the spectator camera the network identity component found on the GameMaster
        // object.
        SpectatorCamera.spectatorNetworkIdentity = GameMaster.GetComponent<SpectatorNetworkIdentity>();
    }

    public override void Cleanup() {
        base.Cleanup();
    }

    public override void OnClose() {
        base.OnClose();
        // Settings are saved on every close, including the closes done by the button handlers.
        ScoreManager.SavePlayerSettings();
    }

    public override void OnOpen() {
        // Holders are set before base.OnOpen, so the menu opens with the right buttons already
        // shown.
        OnGameSettingsChanged();
        base.OnOpen();
        // Runs the continue button's onClick listeners each time the menu opens.
        ContinueButton.ExternalInvokeOnClick();
    }
    
    public void OnGameSettingsChanged() {
        // With no game state, the holders keep whatever they showed last time.
        if (PlayerManager.CurrentGameState == PlayerManager.GameState.NONE) {
            return;
        }
        if (PlayerManager.CurrentGameState == PlayerManager.GameState.OFFLINE) {
            QuitText.text = "MAIN MENU";
            ContinueHolder.SetActive(false);
            ResetHolder.SetActive(true);
            // Raises the reset button's hover event, which reaches listeners only if that button
            // has invokeOnHover set.
            ResetButton.ExternalInvokeOnHover();
            PhotoModeHolder.SetActive(true);
            HostControlHolder.SetActive(false);
            MuteHolder.SetActive(false);
            return;
        }
        if (PlayerManager.CurrentGameState == PlayerManager.GameState.ONLINE) {
            QuitText.text = "MAIN MENU";
            ContinueHolder.SetActive(true);
            ResetHolder.SetActive(false);
            PhotoModeHolder.SetActive(false);
            MuteHolder.SetActive(true);
            // Online players see host controls only while they host the lobby.
            if (ZeepkistNetwork.IsHost) {
                HostControlHolder.SetActive(true);
                return;
            }
            HostControlHolder.SetActive(false);
            return;
        }
        if (PlayerManager.CurrentGameState == PlayerManager.GameState.SPECTATING) {
            QuitText.text = "DISCONNECT";
            ContinueHolder.SetActive(false);
            ResetHolder.SetActive(false);
            PhotoModeHolder.SetActive(false);
            HostControlHolder.SetActive(false);
            MuteHolder.SetActive(true);
            // Hides the continue holder yet raises the continue button's hover event.
            ContinueButton.ExternalInvokeOnHover();
        }
    }

    public void OnSettings() {
        // Closes the pause menu first and records it as LastUI, the screen that settings returns
        // to.
        OnClose();
        SettingsUI.LastUI = this;
        SettingsUI.OpenBackLeft = true;
        SettingsUI.Open();
    }
    
    public void OnQuit() {
        // Repeated quit clicks are ignored until the routine has disconnected and cleared the
        // flag.
        if (this.IsQuitting) {
            return;
        }
        this.IsQuitting = true;
        base.StartCoroutine(this.QuitRoutine());
    }
    
    public IEnumerator QuitRoutine() {
        // A realtime wait, so the delay passes even with Time.timeScale at zero.
        yield return new WaitForSecondsRealtime(0.15f);
        // Lobby, connection and current level are cleared before any scene is chosen.
        ZeepkistNetwork.CurrentLobby = null;
        ZeepkistNetwork.Disconnect();
        LevelManager.Instance.CurrentLevel = null;
        
        if (PlayerManager.BelongsToSteam && ZeepkistNetwork.CameraDistanceUpdateOpt_Out) {
            GLOBAL.GetMainMenu().OpenMainMenu(true);
            ZeepkistNetwork.CameraDistanceUpdateOpt_Out = false;
        }
        this.IsQuitting = false;
        // A level tested from the editor goes back to the editor, an adventure level to the
        // adventure map, any other race to the main menu.
        if (GameModeManager.IsAdventure()) {
            PlayerManager.Instance.ResetForAdventure();
            yield break;
        }
        if (PlayerManager.testMode) {
            // Both test flags are cleared before the editor scene loads.
            PlayerManager.testMode = false;
            GlobalLevel.IsTestLevel = false;
            SceneLoader.Get().LoadSceneAsync("006_LevelEditor");
            yield break;
        }
        SceneLoader.Get().LoadSceneAsync(Loader.Scene.Main_Menu.ToString());
        yield break;
    }
    
    public void OnReset() {
        // Reset acts only offline: it closes, unpauses, revives the player and restarts the
        // respawn timer; in other states the click does nothing.
        if (PlayerManager.CurrentGameState == PlayerManager.GameState.OFFLINE) {
            OnClose();
            PauseHandler.Unpause();
            PlayerManager.Relive();
            PlayerManager.respawntimer.start();
        }
    }
    
    public void OnContinue() {
        // The menu closes in every state; OFFLINE does nothing more, since none of the checks
        // below match it.
        OnClose();
        if (PlayerManager.CurrentGameState == PlayerManager.GameState.ONLINE) {
            PauseHandler.Unpause();
            // Online and spectating unpause now and again through UnpauseNextFrame.
            base.StartCoroutine(this.PauseHandler.UnpauseNextFrame(PlayerManager));
        }
        if (PlayerManager.CurrentGameState == PlayerManager.GameState.SPECTATING) {
            PauseHandler.Unpause();
            base.StartCoroutine(this.PauseHandler.UnpauseNextFrame(PlayerManager));
            SpectatorCamera.ResetMouseAfterXFixedFrames(0);
        }
        if (PlayerManager.CurrentGameState == PlayerManager.GameState.NONE) {
            // With no game state, continuing also reopens the in-game UI and resumes the respawn
            // timer.
            PauseHandler.Unpause();
            PauseHandler.Open_IngameUI();
            PlayerManager.respawntimer.resume();
        }
    }
    
    public void OnPhotoMode() {
        // Photo mode is toggled only offline.
        if (PlayerManager.CurrentGameState == PlayerManager.GameState.OFFLINE) {
            PauseHandler.TogglePhotoMode();
        }
    }
}
