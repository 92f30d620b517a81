/// <summary>
/// Translates interface texts into the chosen language.
/// </summary>
public static class L2Localization
{
    public static string GetTrans(string translation)
    {
        return Localization.GetLocalizedText(translation);
    }
}
