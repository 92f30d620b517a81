using UnityEngine;

/// <summary>
/// The interface language the editor translates to, as kept in the "Language" preference.
/// </summary>
public static class LEV_LanguageSwitcher
{
    public static string getL2Language()
    {
        return PlayerPrefs.HasKey("Language") ? PlayerPrefs.GetString("Language") : "en";
    }
}
