/*
 * Race results screen that hides the yes/no panel and sets the blink parameters in Awake, then on
 * each open pulls the header texts from GLOBAL, sets the rich-presence status and starts all four
 * blinkers. Update polls the retry input and the MenuFunction1 button each frame, and the handlers
 * hand off to PauseHandler before closing the screen.
 */
using static Steam_TheAchiever;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ZeepkistClient;

public class RaceResultsUI : BaseUI {
    [Header("References")]
    [SerializeField] public GameMaster GameMaster;
    [SerializeField] public PauseHandler PauseHandler;
    [Header("Buttons")]
    [SerializeField] public GenericButton RetryButton;
    [SerializeField] public GenericButton ContinueButton;
    [SerializeField] public GenericButton YesButton;
    [SerializeField] public GenericButton NoButton;
    [Header("UI")]
    [SerializeField] public TMP_Text ContinueText;
    [SerializeField] public GameObject YesNoPanel;
    [SerializeField] public BlinkTextVertex YesBlinker;
    [SerializeField] public BlinkTextVertex NoBlinker;
    [SerializeField] public BlinkTextVertex ContinueBlinker;
    [SerializeField] public BlinkTextVertex RetryBlinker;
    public RectTransform resultContentRect;
    public TextMeshProUGUI header_title;
    public TextMeshProUGUI header_authorName;
    public TextMeshProUGUI header_gamemode;
    public bool WinLastGame;
    public GetMenuInput Input;

    public override void Awake() {
        this.YesNoPanel.SetActive(false);
        // Yes blinks from the highest base alpha (0.6), No from 0.5, and Continue and Retry from
        // 0.4; all four share the same lerp time and frequency.
        this.YesBlinker.baseAlpha = 0.6f;
        this.YesBlinker.lerpTime = 0.1f;
        this.YesBlinker.frequency = 6.28318548f;
        this.NoBlinker.baseAlpha = 0.5f;
        this.NoBlinker.lerpTime = 0.1f;
        this.NoBlinker.frequency = 6.28318548f;
        this.ContinueBlinker.baseAlpha = 0.4f;
        this.ContinueBlinker.lerpTime = 0.1f;
        this.ContinueBlinker.frequency = 6.28318548f;
        this.RetryBlinker.baseAlpha = 0.4f;
        this.RetryBlinker.lerpTime = 0.1f;
        this.RetryBlinker.frequency = 6.28318548f;
        // The menu input reader sits beside the screen; Update reads it.
        this.Input = base.GetComponent<GetMenuInput>();
    }
    
    public override void OnOpen() {
        // Takes the RectTransform from the assigned rect itself, so the field must already be set
        // in the scene.
        this.resultContentRect = this.resultContentRect.GetComponent<RectTransform>();
        base.OnOpen();
        // The header fields are replaced by the shared texts held on GLOBAL each time the screen
        // opens.
        this.header_title = GLOBAL.instance.theLevelNameText;
        this.header_authorName = GLOBAL.instance.theAuthorNameText;
        this.header_gamemode = GLOBAL.instance.theGameModeText;
        Steam.SetRichPresence("steam_display", "#Status_BROWSER");
        this.YesBlinker.StartBlink();
        this.NoBlinker.StartBlink();
        this.ContinueBlinker.StartBlink();
        this.RetryBlinker.StartBlink();
    }
    
    public override void OnClose() {
        base.OnClose();
    }
    
    public void Update() {
        if (this.Input.GetWantsRetryDown()) {
            this.OnRetry();
        }
        // Fires only while the continue button is active and enabled, so the shortcut does nothing
        // while the button is hidden.
        if (this.Input.Player.GetButtonDown("MenuFunction1") && this.ContinueButton.isActiveAndEnabled) {
            this.ContinueButton.ExternalInvokeOnClick();
        }
    }
    
    public void SetWinStatus(bool didWeWin) {
        this.WinLastGame = didWeWin;
        // The flag is copied to every active LevelScript present at the time of the call.
        foreach (LevelScript levelScript in GameObject.FindObjectsOfType<LevelScript>()) {
            levelScript.WinLastGame = this.WinLastGame;
        }
    }
    
    public void OnContinue() {
        // The next step is requested before the screen closes.
        this.PauseHandler.PersonalResultNext_UI();
        this.OnClose();
    }
    
    public void OnRetry() {
        this.PauseHandler.Retry();
        this.OnClose();
    }
    
    public void OnYes() {
        // Yes and No only close the screen.
        this.OnClose();
    }
    
    public void OnNo() {
        this.OnClose();
    }
}
