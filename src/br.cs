/// <summary>
/// How the look axes read on each device: Flipped inverts the vertical look.
/// </summary>
public static class br
{
    public enum ControllerLook
    {
        Normal,
        Flipped
    }

    public enum MouseLook
    {
        Normal,
        Flipped
    }
}
