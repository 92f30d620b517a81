using System;
using UnityEngine;

/// <summary>
/// One key's state for this frame: pressed down, and held.
/// </summary>
[Serializable]
public class LEV_Key
{
    public KeyCode key;
    public bool down;
    public bool isHeld;

    public LEV_Key(KeyCode key)
    {
        this.key = key;
    }

    public void Read()
    {
        down = Input.GetKeyDown(key);
        isHeld = Input.GetKey(key);
    }
}
