/*
 * Loading screen that, when opened in the first frame after a level load, switches the input
 * display to a free-cam layout, turns off every flying camera and grants a set of spectator
 * achievements; closing turns the cameras back on. Update manages the cursor lock each frame while
 * both managers are assigned, and the setters feed the message texts and the spinner speed.
 */
using System.Collections.Generic;
using static Steam_TheAchiever;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LevelLoadingUI : BaseUI {
    [Header("Loading")]
    [SerializeField] public TMP_Text LoadingMessage;
    [SerializeField] public TMP_Text LoadingPercent;
    [Header("Spinner")]
    [SerializeField] public Image SpinnerImage;
    [SerializeField] public float SpinnerSpeed;
    [SerializeField] public Sprite OnlineSpinner;
    [SerializeField] public Sprite OfflineSpinner;
    [Header("Tips")]
    [SerializeField] public TMP_Text Tip;
    [SerializeField] public List<string> LocalizedTips;
    public float CurrentSpinnerSpeed = 500f;
    public PlayerManager PlayerManager;
    public CursorManager CursorManager;
    public GenericNavigator navigationScript;
    
    public override void Awake() {
        base.Awake();
    }
    
    public override void OnOpen() {
        base.OnOpen();
        // The block runs only when the screen is opened on the first frame after the load; later
        // opens do just the base work.
        if (GLOBAL.framesSinceLevelLoad == 0) {
            InputDisplayManager componentInChildren = base.Transform.GetComponentInChildren<InputDisplayManager>();
            if (componentInChildren != null) {
                componentInChildren.TrySetUIManual("Free Cam");
            }
            // Both managers must be assigned for the camera switch and the achievements; the same
            // check guards OnClose and Update.
            if (this.PlayerManager != null && this.CursorManager != null) {
                foreach (FlyingCameraScript flyingCameraScript in this.PlayerManager.AllFlyingCameras) {
                    flyingCameraScript.enabled = false;
                }
                foreach (Achievement achievement in new List<Achievement>
                {
                    Achievement.InsideTunnel,
                    Achievement.SpectatorAvalon,
                    Achievement.SpectatorSinkhole
                }) {
                    Steam.CompleteAchievement(achievement);
                }
                // A null result also qualifies. The second check accepts "2" as well, so that
                // value grants only the second achievement.
                if (OtherManager.nbDLCPackResult == null || OtherManager.nbDLCPackResult == "1" || OtherManager.nbDLCPackResult == "0") {
                    Steam.CompleteAchievement(Achievement.SpectatorYosemite);
                }
                if (OtherManager.nbDLCPackResult == null || OtherManager.nbDLCPackResult == "1" || OtherManager.nbDLCPackResult == "0" || OtherManager.nbDLCPackResult == "2") {
                    Steam.CompleteAchievement(Achievement.SpectatorVancouver);
                }
            }
        }
    }

    /// <summary>
    /// The level is loaded: the free-fly cameras that the load switched off may move again.
    /// </summary>
    public override void OnClose() {
        base.OnClose();
        if (this.PlayerManager != null && this.CursorManager != null) {
            foreach (FlyingCameraScript flyingCameraScript in this.PlayerManager.AllFlyingCameras) {
                flyingCameraScript.enabled = true;
            }
        }
    }
    
    public void Update() {
        if(this.PlayerManager == null || CursorManager == null)
            return;
            
        // Two-frame cycle: a locked report unlocks the cursor and clears the flag, then the next
        // frame finds the cursor not locked and locks it, hidden both times.
        if (this.CursorManager.CursorLocked) {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = false;
            this.CursorManager.CursorLocked = false;
            return;
        }
        if (Cursor.lockState != CursorLockMode.Locked) {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }
    
    public void SetLoadingStatus(string loadingMessage, string loadingInfo) {
        LoadingMessage.text = loadingMessage;
        // The second argument goes into the percentage text as given.
        LoadingPercent.text = loadingInfo;
    }
    
    public void SetSpinnerSpeed(float speed) {
        // Only stores the value; the default is 500.
        this.CurrentSpinnerSpeed = speed;
    }    
}
