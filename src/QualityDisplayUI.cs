/// <summary>
/// Whether the quality display is shown.
/// </summary>
public static class QualityDisplayUI
{
	public static bool Show;
}
