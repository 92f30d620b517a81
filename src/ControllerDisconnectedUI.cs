/*
 * Shows or hides the disconnected panel; both calls check _isOpen, so repeated calls don't reopen
 * or close it again.
 */
using TMPro;
using UnityEngine;

public class ControllerDisconnectedUI : BaseUI
{
    [Header("References")]
    [SerializeField]
    public TMP_Text PlayerNames;
    [SerializeField]
    public PauseHandler PauseHandler;

    public void StartShowingUI()
    {
        if (!_isOpen)
        {
            OnOpen();
        }
    }

    public void StopShowingUI()
    {
        if (_isOpen)
        {
            OnClose();
        }
    }
}
