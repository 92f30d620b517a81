/*
 * Connects a UI toggle to one bridge slot. The toggle shows on when the slot's value is exactly 1,
 * and each frame Update writes a user change back as 1 or 0 unless the hold flag is set. SetBridge
 * loads the current value and binds the slot's edit hotkey from the central editor's lists.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class SLOT_Toggle : MonoBehaviour
{
    #region Script Variables
    public LEV_LevelEditorCentral central;

    public RectTransform rectTransform;
    public LEV_InspectorBridge bridge;
    public int nr = 0;

    public TextMeshProUGUI label;
    public TextMeshProUGUI number;
    public Toggle ourToggle;
    #endregion

    #region Script Initialization

    public UnityEngine.Events.UnityAction<int> Action_BridgeUpdateForced;

    /// <summary>
    /// Skips the write-back in the next Update. Update clears the flag at its end, so the hold
    /// lasts at most one frame.
    /// </summary>
    public bool holdUpDontInvokeAnything = false;

    public LEV_HotkeyButton hotkey;
    #endregion

    public void Awake()
    {
        GetCentral();
    }

    public void GetCentral()
    {
        if (central == null)
        {
            GameObject levelEditorObject = GameObject.FindGameObjectWithTag("LevelEditor");

            if (levelEditorObject != null)
            {
                central = GameObject.FindGameObjectWithTag("LevelEditor").GetComponent<LEV_LevelEditorCentral>();
            }
            else
            {
                Debug.Log("CENTRAL NOT FOUND!");
            }
        }

        if (hotkey == null)
        {
            hotkey = GetComponent<LEV_HotkeyButton>();
        }
    }

    public void SetBridge(LEV_InspectorBridge theBridge)
    {
        bridge = theBridge;
        UpdateText();
        UpdateHotkey();
    }
    public void UpdateText()
    {
        // Only a value of exactly 1 turns the toggle on. Setting isOn can trigger the toggle's own
        // listeners.
        ourToggle.isOn = (bridge.GetFloatValue(nr) == 1f);
    }

    public void ExternalBridgeUpdate(int which)
    {
        holdUpDontInvokeAnything = true;

        if (which == nr)
        {
            UpdateText();
            holdUpDontInvokeAnything = false;
        }
    }

    public void UpdateHotkey()
    {
        GetCentral();
        if (central != null)
        {
            // nr indexes both hotkey lists in the central editor, so each list needs more than nr
            // entries.
            hotkey.mappingCategoryID = central.allEditHotkeySections[nr];
            hotkey.actionID = central.allEditHotkeyIDs[nr];
            hotkey.UpdateButtonType();
            hotkey.UpdateInput();
        }
    }

    public void SetLabelText(string text, string numberText)
    {
        label.text = text;
        number.text = numberText;
    }

    public void Update()
    {
        if (!holdUpDontInvokeAnything)
        {
            // For example, with the slot at 1 and the toggle switched off, ChangeValue(false)
            // writes 0 to the bridge.
            if (ourToggle.isOn != (bridge.GetFloatValue(nr) == 1f))
            {
                ChangeValue(ourToggle.isOn);
            }
        }
        holdUpDontInvokeAnything = false;
    }

    public void ChangeValue(bool value)
    {
        bridge.SetFloatValue(nr, (value == true ? 1f : 0f));
        holdUpDontInvokeAnything = false;
    }
}
