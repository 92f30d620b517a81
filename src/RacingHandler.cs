/// <summary>
/// Where a race was started from; the editor checks it to know an edit is a local one.
/// </summary>
public static class RacingHandler
{
    public enum EditType
    {
        LocalEdit
    }
}
