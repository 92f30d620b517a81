using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The editor's button palette and hotkey label tables, read by the editor's buttons.
/// </summary>
public class LEV_EditorUI : MonoBehaviour
{
    [Header("Button Colours")]
    public Color normalColor;
    public Color hoverColor;
    public Color clickColor;
    public Color selectedColor;

    /// <summary>
    /// hotkeys is 0 for the keyboard table, else the controller table; index_hotkeys picks the entry.
    /// </summary>
    [Header("Hotkeys")]
    public int hotkeys;
    public int index_hotkeys;
    public List<string> keyboardHotkeys;
    public List<string> controllerHotkeys;
    public UnityEvent<bool> onChangedHotkeys = new UnityEvent<bool>();
}
