/*
 * Spectator camera HUD. Each frame, Update flips the leaderboard, camera-info and tooltip flags on
 * their toggle keys and applies them to the objects. UpdateUI then copies the flying camera's
 * target text, movement mode and field of view into the labels and puts key names into the
 * tooltips. Opening sets all three flags on, and closing sets them off and re-enables the listed
 * input players. Names on the in-game leaderboard pass through a text filter that falls back to an
 * empty string on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ZeepkistClient;

public class SpectatorCameraUI : BaseUI {
    [Header("References")]
    [SerializeField] public LevelScriptableObject GlobalLevel;
    [SerializeField] public List<InputPlayerScriptableObject> InputPlayersToDisable;
    [SerializeField] public OnlineChatUI OnlineChatUI;
    [SerializeField] public FlyingCameraScript FlyingCamera;
    [SerializeField] public GameObject CameraUI;
    [SerializeField] public GameObject Tooltips;
    [SerializeField] public OnlineTabLeaderboardUI OnlineTabLeaderboard;
    [Header("Inputs")]
    [SerializeField] public InputActionScriptableObject ToggleLeaderboardAction;
    [SerializeField] public InputActionScriptableObject ToggleUIAction;
    [SerializeField] public InputActionScriptableObject ToggleTooltipsAction;
    [SerializeField] public InputActionScriptableObject LeaderboardAction;
    [Header("UI")]
    [SerializeField] public TextMeshProUGUI Target;
    [SerializeField] public TextMeshProUGUI Target_SteamID;
    [SerializeField] public TextMeshProUGUI Mode;
    [SerializeField] public TextMeshProUGUI FOV;
    [SerializeField] public TextMeshProUGUI LevelAndAuthor;
    [SerializeField] public TextMeshProUGUI Timer;
    [SerializeField] public TextMeshProUGUI SmallTooltips;
    [SerializeField] public TextMeshProUGUI velocityText;
    [SerializeField] public SpeedDisplay inputDisplay;
    [SerializeField] public GameObject targetInfo;
    [SerializeField] public TMP_Text voteskipText;
    [SerializeField] public TMP_Text serverMessageText;
    [SerializeField] public Image ghost;
    [SerializeField] public SpectateDebugScript spectateDebug;
    [Header("Leaderboard")]
    [SerializeField] public GameObject LeaderboardObject;
    [SerializeField] public List<GUI_OnlineLeaderboardPosition> leaderboard_ingame_positions;
    public PlayerManager PlayerManager;
    public bool ShowTooltips = true;
    public bool ShowLeaderboard;
    public bool ShowUI;

    /// <summary>
    /// The spectator camera's key bindings by action name, and the text filter the overlay uses.
    /// </summary>
    [Serializable]
    public class FilterManager {
        /// <summary>
        /// Action names mapped to key codes stored as ints; TranslateSmallToolTips reads seven
        /// entries by name, so each of them must be present.
        /// </summary>
        public Dictionary<string, int> myMap = new Dictionary<string, int>();

        public string FilterText(string input, Steam_TheAchiever.FilterPurpose purpose) {
            return Steam_TheAchiever.current.GetFilteredString(purpose, input);
        }
    }

    public FilterManager filterManager = new FilterManager();

    /// <summary>
    /// Returns this instance itself.
    /// </summary>
    public SpectatorCameraUI Hud => this;

    public bool IsLeaderboardActive => this.ShowLeaderboard;

    public void Toggle() {
        // _isOpen picks the direction, so each call switches between the open and closed flag
        // sets.
        if (this._isOpen) {
            this.OnClose();
        } else {
            this.OnOpen();
        }
    }

    /// <summary>
    /// The flying camera's target, when it follows one of the given ghosts while online.
    /// </summary>
    public bool TryGetCurrentTarget(out SpectatorZeepkistTarget target, IEnumerable<NetworkedZeepkistGhost> ghosts, object onlineManager) {
        // target is set whenever a flying camera exists, even when the method then returns false;
        // onlineManager is only tested for null.
        target = this.FlyingCamera != null ? this.FlyingCamera.currentTarget : null;
        // True only with a target whose ghost is among the given ghosts.
        return target != null && onlineManager != null && ghosts != null && ghosts.Contains(target.ghost);
    }

    public FlyingCameraScript GetFlyingCamera()
    {
        return this.FlyingCamera;
    }

    public override void Awake() {
        base.Awake();
    }
    
    public void SetServerMessageText(string text, Color color) {
        this.serverMessageText.text = text;
        this.serverMessageText.color = color;
    }
    
    public void SetVoteskipMessageText(string text, Color color) {
        this.voteskipText.text = text;
        this.voteskipText.color = color;
    }
    
    public override void OnOpen() {
        base.OnOpen();
        // All three panels start visible on each open; Update applies this on its next run.
        QualityDisplayUI.Show = true;
        this.ShowUI = true;
        this.ShowTooltips = true;
        this.ShowLeaderboard = true;
        this.Mode.text = "NORMAL";
        this.ghost.enabled = false;
    }
    
    public override void OnClose() {
        base.OnClose();
        this.ShowUI = false;
        this.ShowTooltips = false;
        this.ShowLeaderboard = false;
        // Every listed input player is re-enabled on close.
        foreach (InputPlayerScriptableObject inputPlayerScriptableObject in this.InputPlayersToDisable) {
            inputPlayerScriptableObject.IsDisabled = false;
        }
    }
    
    public void Update() {
        // Each toggle flips once per key press, read from the legacy Input class on the action's
        // regular key; an unassigned action leaves its flag alone.
        if (this.ToggleLeaderboardAction != null && Input.GetKeyDown(this.ToggleLeaderboardAction.RegularKey)) {
            this.ShowLeaderboard = !this.ShowLeaderboard;
        }
        if (this.ToggleUIAction != null && Input.GetKeyDown(this.ToggleUIAction.RegularKey)) {
            this.ShowUI = !this.ShowUI;
        }
        if (this.ToggleTooltipsAction != null && Input.GetKeyDown(this.ToggleTooltipsAction.RegularKey)) {
            this.ShowTooltips = !this.ShowTooltips;
        }
        // The flags are pushed to the objects every frame, so changes from OnOpen, OnClose or the
        // toggles show on the next Update.
        if (this.LeaderboardObject != null) {
            this.LeaderboardObject.SetActive(this.ShowLeaderboard);
        }
        if (this.CameraUI != null) {
            this.CameraUI.SetActive(this.ShowUI);
        }
        if (this.Tooltips != null) {
            this.Tooltips.SetActive(this.ShowTooltips);
        }
        // The target, mode and FOV labels follow the flying camera every frame.
        this.UpdateUI();
    }
    
    public void UpdateUI() {
        this.Target.text = this.FlyingCamera.OutText;
        // Any mode other than the three named ones shows the fallback text.
        if (this.FlyingCamera.MovingSenseMode == FlyingCameraScript.SenseMode.ALLTOGETHER) {
            this.Mode.text = "ALL TOGETHER";
        } else if (this.FlyingCamera.MovingSenseMode == FlyingCameraScript.SenseMode.XYSNZR) {
            this.Mode.text = "NORMAL";
        } else if (this.FlyingCamera.MovingSenseMode == FlyingCameraScript.SenseMode.PANORAMIC) {
            this.Mode.text = "PANORAMIC";
        } else {
            this.Mode.text = "WHAT?!?";
        }
        // The field of view is rounded to a whole number, so 59.6 shows as 60.
        this.FOV.text = Mathf.Round(this.FlyingCamera.cam.fieldOfView).ToString();
        this.TranslateSmallToolTips();
    }
    
    public void TranslateSmallToolTips() {
        // The result is written back into the label, so once a placeholder has been replaced later
        // calls no longer find it, and the key names shown are those from the first substitution.
        string text = this.SmallTooltips.text;
        text = text.Replace("CameraRight", ((KeyCode)filterManager.myMap["CameraRight"]).ToString());
        text = text.Replace("CameraLeft", ((KeyCode)filterManager.myMap["CameraLeft"]).ToString());
        text = text.Replace("CycleSenses", ((KeyCode)filterManager.myMap["CycleSenses"]).ToString());
        text = text.Replace("FOVUp", ((KeyCode)filterManager.myMap["FOVUp"]).ToString());
        text = text.Replace("FOVDown", ((KeyCode)filterManager.myMap["FOVDown"]).ToString());
        // SlowDown shows both bindings, main and swapped, separated by a slash; it is replaced
        // after the other placeholders.
        text = text.Replace("SlowDown", ((KeyCode)filterManager.myMap["SlowDown"]).ToString() + "/" + ((KeyCode)filterManager.myMap["SlowDownSwapped"]).ToString());
        this.SmallTooltips.text = text;
    }
    
    public void SetMode(int camode_one_indexed) {
        // Takes a one-based mode number and passes it to the camera unchanged.
        this.FlyingCamera.SetMode(camode_one_indexed);
    }
    
    public void OnPlayerConnected(ZeepkistNetworkPlayer obj) {
    }
    
    public string Filter(string input, Steam_TheAchiever.FilterPurpose purpose) {
        string result;
        try {
            // Any exception from the filter gives an empty string, so that player's leaderboard
            // row shows only the rank.
            result = filterManager.FilterText(input, purpose);
        } catch (Exception) {
            result = "";
        }
        return result;
    }
    
    public void DrawIngameLeaderboard() {
        // At least nine position rows are needed; with fewer, nothing is drawn.
        if (this.leaderboard_ingame_positions == null || this.leaderboard_ingame_positions.Count < 9) {
            return;
        }
        int rank = 1;
        foreach (ZeepkistNetworkPlayer zeepkistNetworkPlayer in ZeepkistNetwork.PlayerList) {
            // Players past the ninth are still walked but not shown.
            if (rank <= 9) {
                string username = zeepkistNetworkPlayer.LobbyPlayer.Username;
                RemotePLayerOnlineTime remotePLayerOnlineTime = ZeepkistNetwork.GetRemotePLayerOnlineTime(zeepkistNetworkPlayer.LobbyPlayer.PlayerUUID);
                this.leaderboard_ingame_positions[rank - 1].Name.text = rank.ToString() + ". " + this.Filter(username, Steam_TheAchiever.FilterPurpose.DoNotShowBelongingFilter);
                // hundrets is multiplied by ticks per second, so the value is read as whole
                // seconds: 75 gives a span of 75 seconds.
                this.leaderboard_ingame_positions[rank - 1].Time.text = this.leaderboard_ingame_positions[rank - 1].getTextFromSeconds(new TimeSpan(remotePLayerOnlineTime.hundrets * TimeSpan.TicksPerSecond));
                rank++;
            }
        }
        // Unused rows are reset to a bare rank with no time; with four players, rows 5 to 9 read
        // "5." to "9.".
        while (rank <= 9) {
            this.leaderboard_ingame_positions[rank - 1].Name.text = rank.ToString() + ".";
            this.leaderboard_ingame_positions[rank - 1].Time.text = "";
            rank++;
        }
    }
}
