/*
 * Asks whether to save unsaved content. Open sets the wording for quitting or leaving and shows
 * the popup. Yes and No raise ShouldQuit with true or false without hiding it; in the code here,
 * only Close hides it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class UnsavedContentPopup : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public TMP_Text MiddleText;

    /// <summary>
    /// activeInHierarchy is false under an inactive parent, even after Open.
    /// </summary>
    public bool IsOpen { get => gameObject.activeInHierarchy; }

    public UnityEvent<bool> ShouldQuit;

    public void Open(bool isQuitting)
    {
        MiddleText.text = isQuitting ? 
            "You have unsaved content, would you like to save before quitting?" :
            "You have unsaved content, would you like to save before leaving?";

        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void Yes()
    {
        ShouldQuit?.Invoke(true);
    }

    public void No()
    {
        ShouldQuit?.Invoke(false);
    }
}
