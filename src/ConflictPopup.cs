using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using Rewired;
using TMPro;

/*
 * This popup is shown when a conflict occurs during the rebinding process.
 * Lets you decide what to do about it.
 */
public class ConflictPopup : MonoBehaviour
{
    [Header("References")]
    [SerializeField] public TMP_Text ConflictText;
    [SerializeField] public GameObject ReplaceButton;
    [SerializeField] public TMP_Text ControllerName;

    public GenericButton PopupButton;
    public UnityEvent Completed;

    public Rewired.InputMapper.ConflictFoundEventData ConflictFoundEventData;

    // Show this dialog with the asked conflict data
    public void Show(Rewired.InputMapper.ConflictFoundEventData conflictdata)
    {
        ConflictFoundEventData = conflictdata;

        // Only the first conflict is shown, so conflicts must hold at least one entry.
        ConflictText.text = "IN USE BY " + ConflictFoundEventData.conflicts[0].element.controller.name;
        ControllerName.text = "Put " + ConflictFoundEventData.actionName + " on " + ConflictFoundEventData.conflicts[0].action.name + "?";

        // The replace option is hidden when the conflict is protected.
        ReplaceButton.SetActive(!ConflictFoundEventData.isProtected);
    }

    // Hide it
    public void Hide()
    {
        ParentMenu.CurrentOpenPopup.Hide();
    }

    // Cancel rebind
    public void Cancel()
    {
        // Each choice hands its response to the callback that arrived with the conflict data, so
        // Show must run before Cancel, Replace or Add.
        ConflictFoundEventData.responseCallback(NeoInputManager.CancelRebinding());
    }

    // Replace conflicts with the new thing
    public void Replace()
    {
        ConflictFoundEventData.responseCallback(NeoInputManager.ReplaceConflicting());
    }

    // Add
    public void Add()
    {
        ConflictFoundEventData.responseCallback(NeoInputManager.AddConflicting());
    }
}
