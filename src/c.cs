/// <summary>
/// Level editor settings read by the tool buttons and the tooltips.
/// </summary>
public static class c
{
    public static bool LEV_tooltipsEnabled = true;

    // How fast the tool buttons fade to their highlight, per second.
    public static float LEV_buttonColorSpeed = 10f;
}
