using UnityEngine;

/// <summary>
/// A keyboard key as the hotkey labels show it.
/// </summary>
public class Key
{
    public KeyCode keyCode;

    public Key(KeyCode keyCode)
    {
        this.keyCode = keyCode;
    }
}
