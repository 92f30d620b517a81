using UnityEngine;

/// <summary>
/// The keys that lower or lift the selection while the level tab is open: Alt and the grave key.
/// </summary>
public static class LEV_LevelTab_AndGallery
{
    public static bool CharacterLowering()
    {
        return Input.GetKey(KeyCode.LeftAlt) && Input.GetKeyDown(KeyCode.BackQuote);
    }

    public static bool CharacterLifting()
    {
        return !Input.GetKey(KeyCode.LeftAlt) && Input.GetKeyDown(KeyCode.BackQuote);
    }
}
