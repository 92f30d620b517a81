/*
 * Shows one inspector slot's label text and keeps the bridge and slot number that bridge update
 * events are checked against.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class SLOT_Label : MonoBehaviour
{
    #region Script Variables
    public RectTransform rectTransform;
    public LEV_InspectorBridge bridge;
    public int nr = 0;
    public TextMeshProUGUI label;
    #endregion

    #region Script Initialization
    public UnityEngine.Events.UnityAction<int> Action_BridgeUpdateForced;

    public bool holdUpDontInvokeAnything = false;
    #endregion

    public void SetBridge(LEV_InspectorBridge theBridge)
    {
        bridge = theBridge;
    }

    /// <summary>
    /// Any update sets the hold flag, and only an update for this slot's own number clears it. For
    /// example, with nr 2, an update for slot 4 leaves the label held.
    /// </summary>
    public void ExternalBridgeUpdate(int which)
    {
        holdUpDontInvokeAnything = true;

        if (which == nr)
        {
            holdUpDontInvokeAnything = false;
        }
    }

    public void SetLabelText(string text)
    {
        label.text = text;
    }
}
