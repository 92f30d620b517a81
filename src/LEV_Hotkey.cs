/*
 * Tracks whether left Control is held from its down and up edges and, while the keyboard is in
 * use, raises hotKeyEvent every frame with that value.
 */
using System.Runtime.CompilerServices;
using Rewired;
using UnityEngine;

public class LEV_Hotkey : MonoBehaviour
{
	public EVENT_Bool hotKeyEvent;

	public bool isHotkey;

	public LEV_LevelEditorCentral LevelEditorCentral;

	public void Awake()
	{
		isHotkey = false;
		LevelEditorCentral = Object.FindFirstObjectByType<LEV_LevelEditorCentral>();
	}

	public void Update()
	{
		if (LevelEditorCentral.usingKeyboard)
		{
			if (Input.GetKeyDown(KeyCode.LeftControl))
			{
				isHotkey = true;
			}
			if (Input.GetKeyUp(KeyCode.LeftControl))
			{
				isHotkey = false;
			}
			hotKeyEvent.value = isHotkey;
			hotKeyEvent.RaiseEvent();
		}
	}
}
