using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class LEV_HotkeyButton : MonoBehaviour
{
	public LEV_LevelEditorCentral central;

	public InputActionScriptableObject hotkey;

	public string hotkeyTextOverride;

	public TextMeshProUGUI hotkeyLabel;

	public UnityAction<bool> Action_UpdateHotkeys;

	/// <summary>
	/// The Rewired category and action the hotkey is found by.
	/// </summary>
	public int mappingCategoryID;

	public int actionID;

	/// <summary>
	/// The side of the action that counts as a press: -1 negative, 1 positive, 0 either.
	/// </summary>
	public int direction;

	public UnityAction onHotkeyPressed;

	public void Awake()
	{
		if (central == null)
		{
			central = Object.FindFirstObjectByType<LEV_LevelEditorCentral>();
		}
		// The listener is added in Awake; Action_UpdateHotkeys falls back to UpdateHotkey when it
		// is not already assigned at that point.
		if (Action_UpdateHotkeys == null)
		{
			Action_UpdateHotkeys = UpdateHotkey;
		}
		central.UI.onChangedHotkeys.AddListener(Action_UpdateHotkeys);
	}

	public void Update()
	{
		if (onHotkeyPressed != null && Get())
		{
			onHotkeyPressed();
		}
	}

	/// <summary>
	/// Whether the hotkey went down this frame.
	/// </summary>
	public bool Get()
	{
		if (hotkey == null)
		{
			return false;
		}
		if (direction < 0)
		{
			return hotkey.negativeButtonDown;
		}
		if (direction > 0)
		{
			return hotkey.positiveButtonDown;
		}
		return hotkey.buttonDown;
	}

	public void setupHotkey(bool active, int categoryID, int newActionID, UnityAction pressed, int newDirection, bool updateLabel)
	{
		enabled = active;
		mappingCategoryID = categoryID;
		actionID = newActionID;
		onHotkeyPressed = pressed;
		direction = newDirection;
		UpdateInput();
		if (updateLabel)
		{
			UpdateButtonType();
		}
	}

	/// <summary>
	/// Finds the current player's action with this category and action ID.
	/// </summary>
	public void UpdateInput()
	{
		foreach (InputActionScriptableObject action in InputPlayerScriptableObject.currentPlayer.InputActions)
		{
			if (action.CategoryID == mappingCategoryID && action.ID == actionID)
			{
				hotkey = action;
			}
		}
	}

	/// <summary>
	/// Shows the label for the device in use.
	/// </summary>
	public void UpdateButtonType()
	{
		UpdateHotkey(central.isController);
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
