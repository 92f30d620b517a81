/// <summary>
/// Values the pause menus share; eventColor is the rich-text color that replaces {EVENTCOLOR} in
/// unlock texts.
/// </summary>
public static class SharedPauseMenuData
{
    public static string eventColor = "#FF8C00";
}
