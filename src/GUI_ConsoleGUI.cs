using UnityEngine;

/// <summary>
/// The in-game console. isTyping is set while its input line has focus, so hotkeys can ignore keys.
/// </summary>
public class GUI_ConsoleGUI : MonoBehaviour
{
    public static GUI_ConsoleGUI current;

    public bool isTyping;

    public void Awake()
    {
        current = this;
    }
}
