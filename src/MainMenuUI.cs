/*
 * Moves this transform, as the menu camera, around a ring of stations. Each station has a Bezier
 * curve, a name and a BaseUI panel, all at the same index in the three lists. Update turns left,
 * right and accept input into the Next, Previous or Zoom coroutines, and State blocks new input
 * until the running coroutine sets it back to None. A move between stations closes the old panel
 * at once; halfway through it opens the new panel, switches CurrentPosition and refreshes the
 * three labels. Zooming runs along the current station's own curve and shows or hides MenuObject
 * at its halfway mark or end.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Ui = UnityEngine.UI;
using Newtonsoft.Json;
using Rewired;

public class MainMenuUI : BaseUI
{
    /// <summary>
    /// Update only accepts navigation while State is None; the other values mark which coroutine is
    /// running.
    /// </summary>
    public enum MenuState
    {
        None,
        GoNext,
        GoPrevious,
        ZoomIn,
        ZoomOut
    }

    [Header("Settings")]
    [SerializeField] public GameSettingsScriptableObject GameSettings;
    [SerializeField] public Camera MenuCamera;

    [Header("Input")]
    [SerializeField] public InputActionScriptableObject MenuLeft;
    [SerializeField] public InputActionScriptableObject MenuRight;
    [SerializeField] public InputActionScriptableObject MenuUp;
    [SerializeField] public InputActionScriptableObject MenuDown;
    [SerializeField] public InputActionScriptableObject MenuAccept;
    [SerializeField] public InputActionScriptableObject MenuCancel;
    [SerializeField] public InputActionScriptableObject Escape;
    [SerializeField] public InputActionScriptableObject Pause;
    [SerializeField] public GetMenuInput GetInput;

    [Header("Rotating UI")]
    [SerializeField] public List<BezierCurve3> PositionCameras;
    [SerializeField] public List<string> PositionNames;
    [SerializeField] public List<BaseUI> PositionUIs;
    [SerializeField] public float TransitionTime;
    [SerializeField] public AnimationCurve PositionAnimationCurve;
    [Tooltip("Defines where the level editor button is")]
    [SerializeField] public int LevelEditorPosition;

    [Header("UI References")]
    [SerializeField] public GameObject MenuObject;
    [SerializeField] public TMP_Text NextButtonText;
    [SerializeField] public TMP_Text CurrentButtonText;
    [SerializeField] public TMP_Text PreviousButtonText;
    [SerializeField] public TMP_Text ControlsInvertedWarningText;

    [Header("Online")]
    [SerializeField] public LobbyManager multiplayerLobbyMenu;

    /// <summary>
    /// Indexes PositionCameras, PositionNames and PositionUIs alike.
    /// </summary>
    public int CurrentPosition;
    /// <summary>
    /// Set only at the end of Zoom, as the inverse of its zoomIn argument.
    /// </summary>
    public bool ZoomedIn;

    public MenuState State = MenuState.None;

    public override void Awake()
    {
        base.Awake();

        State = MenuState.None;

        CurrentPosition = 0;

        StartCoroutine(ControllerFix());

        // The warning shows if either gamepad look or mouse look is flipped.
        ControlsInvertedWarningText.gameObject.SetActive(
            GameSettings.GameSettingsData.GamepadSettings.ControllerLook == br.ControllerLook.Flipped ||
            GameSettings.GameSettingsData.MouseSettings.MouseLook == br.MouseLook.Flipped
        );
    }

    /// <summary>
    /// Waits a frame, then opens the navigator so a controller starts with a button selected.
    /// </summary>
    public IEnumerator ControllerFix()
    {
        // Waiting one frame lets every scene object finish Awake and Start before the navigator
        // opens.
        yield return null;
        if (Navigator != null)
        {
            Navigator.Open();
        }
    }

    /// <summary>
    /// Shows the menu again, at its current place; zoomIn also opens that place's panel.
    /// </summary>
    public void OpenMainMenu(bool zoomIn)
    {
        MenuObject.SetActive(true);
        UpdateButtonText();
        if (zoomIn)
        {
            ZoomIn();
        }
    }

    /// <summary>
    /// Jumps without animation and calls no panel's OnOpen or OnClose, unlike Next and Previous.
    /// </summary>
    public void SetCameraPositionOverride(int newPosition)
    {
        transform.SetPositionAndRotation(PositionCameras[newPosition].points[0].position, PositionCameras[newPosition].points[0].rotation);

        CurrentPosition = newPosition;
        UpdateButtonText();
    }

    /// <summary>
    /// The wraparound matches the labels' scheme. With 6 curves and CurrentPosition 0, the Next
    /// label gets name 5 and the Previous label gets name 1.
    /// </summary>
    public void StartCamera()
    {
        transform.position = PositionCameras[CurrentPosition - 1].points[0].position;
        transform.rotation = PositionCameras[CurrentPosition - 1].points[0].rotation;

        var nextOne = CurrentPosition == 0 ? PositionCameras.Count - 1 : CurrentPosition - 1;
        var previousOne = CurrentPosition == PositionCameras.Count - 1 ? 0 : CurrentPosition + 1;

        NextButtonText.text = PositionNames[nextOne];
        PreviousButtonText.text = PositionNames[previousOne];
    }

    public void Start()
    {
        State = MenuState.None;
    }

    public void Update()
    {
        // This check runs before the State check, so cancel starts a zoom out even while another
        // transition is running.
        if (ZoomedIn && GetInput.IsItPressed(GetInput.GetCancel()))
        {
            GetInput.Cancel();
            ZoomOut();
        }

        if (State != MenuState.None)
            return;

        // MenuLeft starts Next (index + 1) and MenuRight starts Previous (index - 1). State is set
        // before the coroutine starts, so later frames return early. These inputs do not check
        // isRelative the way GoNext and GoPrevious do.
        if (GetInput.IsItPressed(MenuLeft))
        {
            State = MenuState.GoNext;
            StartCoroutine(Next(TransitionTime));
        }
        else if (GetInput.IsItPressed(MenuRight))
        {
            State = MenuState.GoPrevious;
            StartCoroutine(Previous(TransitionTime));
        }
        else if (GetInput.IsItPressed(MenuAccept)
            && CurrentPosition != LevelEditorPosition && CurrentPosition != 2)
        {
            // Accept toggles: while zoomed in it passes true, which is the way back out.
            State = ZoomedIn ? MenuState.ZoomOut : MenuState.ZoomIn;
            StartCoroutine(Zoom(ZoomedIn, TransitionTime));
        }
    }

    public override void OnOpen()
    {
        if (CurrentPosition != LevelEditorPosition && CurrentPosition != 2) ZoomIn();
    }

    public void ZoomIn()
    {
        State = MenuState.ZoomIn;
        StartCoroutine(Zoom(false, TransitionTime));
    }

    public void ZoomOut()
    {
        State = MenuState.ZoomOut;
        StartCoroutine(Zoom(true, TransitionTime));
    }

    public void GoNext(bool ignoreRelative = false)
    {
        // Does nothing while the current panel is relative and active, unless ignoreRelative is
        // passed.
        if(PositionUIs[CurrentPosition].isRelative && PositionUIs[CurrentPosition].gameObject.activeInHierarchy &&!ignoreRelative) return;

        State = MenuState.GoNext;
        StartCoroutine(Next(TransitionTime));
    }

    public void GoPrevious(bool ignoreRelative = false)
    {
        if (PositionUIs[CurrentPosition].isRelative && PositionUIs[CurrentPosition].gameObject.activeInHierarchy && !ignoreRelative) return;

        State = MenuState.GoPrevious;
        StartCoroutine(Previous(TransitionTime));
    }

    /// <summary>
    /// The zoomIn argument is true for the move out of the zoomed state, as ZoomOut and Update pass
    /// it. With true, the panel closes and MenuObject is deactivated once timer passes half the
    /// duration, and OnClose runs again at the end. With false, OnOpen runs at the halfway mark and
    /// again at the end, where MenuObject is activated. A duration of 0 skips the loop and runs
    /// only the end steps.
    /// </summary>
    public IEnumerator Zoom(bool zoomIn, float duration)
    {
        var timer = 0f;

        var halfTime = false;

        var toPosition = zoomIn ? PositionCameras[CurrentPosition].points[1] : PositionCameras[CurrentPosition].points[0];

        var fromRotation = transform.rotation;

        while (timer < duration)
        {
            timer += Time.deltaTime;

            var percentage = timer / duration;

            // The curve is sampled backwards when zoomIn is true. Only the position changes,
            // because transform.rotation is passed back unchanged.
            transform.SetPositionAndRotation (PositionCameras[CurrentPosition].GetPoint(PositionAnimationCurve.Evaluate(zoomIn ? 1 - percentage : percentage), toPosition.rotation), transform.rotation);

            if(zoomIn && timer > (duration / 2) && !halfTime)
            {
                PositionUIs[CurrentPosition].OnClose();
                MenuObject.SetActive(!zoomIn);
                halfTime = true;
                UpdateButtonText();
            }
            else if (!zoomIn && timer > duration / 2 && !halfTime)
            {
                PositionUIs[CurrentPosition].OnOpen();
                halfTime = true;
            }

            yield return null;
        }

        if (zoomIn)
        {
            PositionUIs[CurrentPosition].OnClose();
        }
        else
        {
            PositionUIs[CurrentPosition].OnOpen();
            MenuObject.SetActive(!zoomIn);
            UpdateButtonText();
        }

        ZoomedIn = !zoomIn;

        State = MenuState.None;

        // Snaps to the exact end point, since the last frame's timer can overshoot the duration.
        transform.position = toPosition.position;
    }

    /// <summary>
    /// Samples the current section's curve backwards, swaps the section halfway through, then snaps
    /// to points[0] of the next section.
    /// </summary>
    public IEnumerator Next(float duration)
    {
        var timer = 0f;

        // Wraps from the last index to 0; with 6 curves, position 5 goes to 0.
        var nextOne = CurrentPosition == PositionCameras.Count - 1 ? 0 : CurrentPosition + 1;

        var toPosition = PositionCameras[nextOne].points[0];

        var fromRotation = transform.rotation;

        PositionUIs[CurrentPosition].OnClose();

        var halfTime = false;

        while (timer < duration)
        {
            timer += Time.deltaTime;

            var percentage = timer / duration;

            // PositionCameras[CurrentPosition] is read each frame, so the curve sampled changes
            // when CurrentPosition switches halfway.
            transform.SetPositionAndRotation(PositionCameras[CurrentPosition].GetPoint(PositionAnimationCurve.Evaluate(1 - percentage), toPosition.rotation), transform.rotation);

            if (timer > duration / 2 && !halfTime)
            {
                PositionUIs[nextOne].OnOpen();
                halfTime = true;
                CurrentPosition = nextOne;
                UpdateButtonText();
            }

            yield return null;
        }

        transform.SetPositionAndRotation(toPosition.position, transform.rotation);

        State = MenuState.None;
    }

    public IEnumerator Previous(float duration)
    {
        var timer = 0f;

        // Wraps from 0 to the last index; with 6 curves, position 0 goes to 5.
        var previousOne = CurrentPosition == 0 ? PositionCameras.Count - 1 : CurrentPosition - 1;

        var toPosition = PositionCameras[previousOne].points[0];

        var fromRotation = transform.rotation;

        PositionUIs[CurrentPosition].OnClose();

        var halfTime = false;

        while (timer < duration)
        {
            timer += Time.deltaTime;

            var percentage = timer / duration;

            // Unlike Next, this samples the destination curve the whole way, forwards from 0 to 1.
            transform.SetPositionAndRotation(PositionCameras[previousOne].GetPoint(PositionAnimationCurve.Evaluate(percentage), toPosition.rotation), transform.rotation);

            if (timer > duration / 2 && !halfTime)
            {
                PositionUIs[previousOne].OnOpen();
                halfTime = true;
                CurrentPosition = previousOne;
                UpdateButtonText();
            }

            yield return null;
        }

        transform.SetPositionAndRotation(toPosition.position, transform.rotation);

        State = MenuState.None;
    }

    /// <summary>
    /// With six names, position 3 shows 2 | 3 | 4 as Next | Current | Previous, position 5 shows 4
    /// | 5 | 0, and position 0 shows 5 | 0 | 1.
    /// </summary>
    public void UpdateButtonText()
    {
        if (CurrentPosition == 0)
        {
            NextButtonText.text = PositionNames[5];
            CurrentButtonText.text = PositionNames[0];
            PreviousButtonText.text = PositionNames[1];
        }
        else if(CurrentPosition == PositionNames.Count - 1)
        {
            NextButtonText.text = PositionNames[CurrentPosition - 1];
            CurrentButtonText.text = PositionNames[CurrentPosition];
            PreviousButtonText.text = PositionNames[0];
        }
        else
        {
            NextButtonText.text = PositionNames[CurrentPosition - 1];
            CurrentButtonText.text = PositionNames[CurrentPosition];
            PreviousButtonText.text = PositionNames[CurrentPosition + 1];
        }
    }

    /// <summary>
    /// Each of these handlers opens the DEV_CONSTANTS address it reads through Application.OpenURL.
    /// </summary>
    public void OpenTwitter() { Application.OpenURL(DEV_CONSTANTS.Instance.GithubURL); }

    public void OpenKofi() { Application.OpenURL(DEV_CONSTANTS.Instance.PatreonURL); }

    public void OpenKofiCynoro() { Application.OpenURL(DEV_CONSTANTS.Instance.PatreonCynoroURL); }

    public void OpenDiscord() { Application.OpenURL(DEV_CONSTANTS.Instance.DiscordURL); }

    public void OpenSteamWorkshop() { Application.OpenURL(DEV_CONSTANTS.Instance.SteamWorkshopURL); }
}
