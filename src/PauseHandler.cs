using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Rewired;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the pause state for the menu and decides when pause input is accepted again after a
/// change.
/// </summary>
public class PauseHandler : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public BaseUI PauseMenuUI;

    [SerializeField] public List<InputPlayerScriptableObject> PlayerInputs;

    [Header("Input")]
    [SerializeField] public InputActionGroupScriptableObject PauseAction;

    [SerializeField] public InputActionScriptableObject EscapeAction;

    /// <summary>
    /// Derived from the global time scale, so anything else that sets Time.timeScale to zero also
    /// counts as paused here.
    /// </summary>
    public bool IsPaused
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return Time.timeScale <= 0f; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
        self = this;
    }

    /// <summary>
    /// The pause action pauses the race and opens the pause menu; from the open menu it goes back a
    /// panel or resumes. A race paused by another screen (the results) stays paused.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
        if (dontAllow || !PauseAction.IsAnyDown())
        {
            return;
        }
        if (!IsPaused)
        {
            Pause();
            PauseMenuUI.OnOpen();
        }
        else if (ContentStack.Count > 0)
        {
            DoGoBack();
        }
        else if (PauseMenuUI._isOpen)
        {
            PauseMenuUI.OnClose();
            Unpause();
        }
    }

    /// <summary>
    /// Leaving the level while paused does not leave the game's time stopped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        isDestroyed = true;
        if (IsPaused)
        {
            Time.timeScale = 1f;
        }
    }


    public PlayerManager PlayerManager;

    /// <summary>
    /// The handler of the loaded level, set in Awake.
    /// </summary>
    public static PauseHandler self;

    [Header("Screens")]
    [SerializeField] public BaseUI IngameUI;
    [SerializeField] public EnableFlyingCamera2 PhotoModeCamera;

    /// <summary>
    /// Panels opened over the pause menu, the newest last; DoGoBack closes them in turn.
    /// </summary>
    public List<BaseUI> ContentStack = new List<BaseUI>();

    public string PlayerUUID;

    public bool isPaused
    {
        get { return IsPaused; }
    }

    public PlayerManager playerManager
    {
        get { return PlayerManager; }
    }

    public static PauseHandler Get()
    {
        return self;
    }

    public void ShowContent(BaseUI content)
    {
        (ContentStack.Count > 0 ? ContentStack[ContentStack.Count - 1] : PauseMenuUI).OnClose();
        ContentStack.Add(content);
        content.OnOpen();
    }

    /// <summary>
    /// Closes the newest panel and reopens the one below it, or the pause menu.
    /// </summary>
    public void DoGoBack()
    {
        if (ContentStack.Count == 0)
        {
            return;
        }
        BaseUI top = ContentStack[ContentStack.Count - 1];
        ContentStack.RemoveAt(ContentStack.Count - 1);
        top.OnClose();
        (ContentStack.Count > 0 ? ContentStack[ContentStack.Count - 1] : PauseMenuUI).OnOpen();
    }

    public void Open_IngameUI()
    {
        IngameUI.OnOpen();
    }

    public IEnumerator UnpauseNextFrame(PlayerManager manager)
    {
        yield return null;
        Unpause();
    }

    /// <summary>
    /// The race goes on under the photo camera, which takes the mouse (it moves only while the game
    /// runs and the cursor is locked).
    /// </summary>
    public void TogglePhotoMode()
    {
        PauseMenuUI.OnClose();
        Unpause();
        PhotoModeCamera.ToggleFlyingCamera();
        PhotoModeCamera.ResetMouseAfterXFixedFrames(0);
    }

    public void Retry()
    {
        Unpause();
        PlayerManager.Relive();
    }

    /// <summary>
    /// After the personal result the race goes on with the in-game screen.
    /// </summary>
    public void PersonalResultNext_UI()
    {
        Unpause();
        Open_IngameUI();
    }

    public int PauseCount;
    public bool isDestroyed;
    public bool dontAllow;

    /// <summary>
    /// Stops the game's time, and with it the race's clock and physics steps.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Pause()
    {
        PauseCount++;
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Time runs again; the pause action is taken again only half a second later.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Unpause()
    {
        Time.timeScale = 1f;
        dontAllow = true;
        StartCoroutine(UnlockAfterSomeFramesIfNeeded());
    }

    /// <summary>
    /// Waits half a second of scaled time, so while timeScale stays at zero this wait does not
    /// finish.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerator UnlockAfterSomeFramesIfNeeded()
    {
        yield return new WaitForSeconds(0.5f);

        // The handler may be destroyed during the wait, so the flag is only touched while it still
        // exists.
        if (!isDestroyed)
        {
            if (dontAllow)
            {
                dontAllow = false;
            }
        }
    }
}
