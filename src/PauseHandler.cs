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
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
    }


    public PlayerManager PlayerManager;

    public int PauseCount;
    public bool isDestroyed;
    public bool dontAllow;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Pause()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Unpause()
    {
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
