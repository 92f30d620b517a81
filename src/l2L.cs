/// <summary>
/// Localized button labels that show the icon of the input that presses them.
/// </summary>
public static class l2L
{
    /// <summary>
    /// The translation of key after the TextMeshPro sprite named icon.
    /// </summary>
    public static string Get(string key, string icon)
    {
        return "<sprite name=\"" + icon + "\"> " + Localization.GetLocalizedText(key);
    }
}
