/// <summary>
/// Global game state the menus ask about: window resizing, replays, console typing, the garage
/// and the equipped horn.
/// </summary>
public static class Settings
{
    /// <summary>
    /// Set while the game window is being resized.
    /// </summary>
    public static bool hasResized;

    /// <summary>
    /// 0 uses a special horn of the soapbox's cosmetics when it has one; 2 uses the endless horn.
    /// </summary>
    public static int equippedHornType;

    public static bool IsScalingWindow()
    {
        return hasResized;
    }

    public static bool ViewingReplay()
    {
        return ReplayRecorder.current.isPlayback;
    }

    /// <summary>
    /// True while text is typed into the console.
    /// </summary>
    public static bool IsCodeRunning()
    {
        return GUI_ConsoleGUI.current != null && GUI_ConsoleGUI.current.isTyping;
    }

    /// <summary>
    /// The garage is open to every player.
    /// </summary>
    public static bool GarageUnlocked()
    {
        return true;
    }

    public static int GetEquippedHornType()
    {
        return equippedHornType;
    }

    /// <summary>
    /// The platform's on-screen keyboard: keeps its text and whether it is open.
    /// </summary>
    public class SoftwareKeyboard
    {
        public string text = "";
        public bool open;

        public void SetKeyboardText(string value)
        {
            text = value;
        }

        public void SetKeyboardOpen(bool value)
        {
            open = value;
        }
    }

    public static readonly SoftwareKeyboard softwareKeyboard = new SoftwareKeyboard();

    public static SoftwareKeyboard GetSoftwareKeyboard()
    {
        return softwareKeyboard;
    }
}
