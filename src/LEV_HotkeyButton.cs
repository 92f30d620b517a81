using Rewired;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LEV_HotkeyButton : MonoBehaviour
{
	public LEV_LevelEditorCentral central;

	public InputActionScriptableObject hotkey;

	public string hotkeyTextOverride;

	public TextMeshProUGUI hotkeyLabel;

	public UnityAction<bool> Action_UpdateHotkeys;

	public void Awake()
	{
		if (central == null)
		{
			central = Object.FindFirstObjectByType<LEV_LevelEditorCentral>();
		}
		// The listener is added in Awake; Action_UpdateHotkeys must already be assigned at that
		// point.
		central.UI.onChangedHotkeys.AddListener(Action_UpdateHotkeys);
	}

	public void UpdateHotkey(bool iss)
	{
		if (!central.isController)
		{
			if ((bool)hotkeyLabel.GetComponent<KeybindingDisplay>())
			{
				Key keyboardKey = KeyCode.None.ToKey();
				if (hotkey != null)
				{
					keyboardKey = GameData.GetKeyboardKey(hotkey);
				}
				hotkeyLabel.GetComponent<KeybindingDisplay>().SetIconBasedOnKeyCode(keyboardKey);
			}
			else
			{
				string text = "";
				// The override text comes before the central hotkey table; "ALT" is used only when
				// there is no override and no hotkey.
				if (hotkeyTextOverride != "")
				{
					text = hotkeyTextOverride;
				}
				else if (hotkey != null)
				{
					// Keyboard or controller text is chosen by central.UI.hotkeys, indexed by
					// index_hotkeys, and not by this button's own hotkey.
					text = ((central.UI.hotkeys == 0) ? central.UI.keyboardHotkeys[central.UI.index_hotkeys] : central.UI.controllerHotkeys[central.UI.index_hotkeys]);
				}
				else if (text == "")
				{
					text = "ALT";
				}
				hotkeyLabel.text = text;
			}
		}
		else
		{
			hotkeyLabel.text = KeyboardTranslator.FinalString(hotkey);
		}
	}
}
