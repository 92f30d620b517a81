using UnityEngine;

/// <summary>
/// Looks texts up in the loaded Language whose name is the chosen language (PlayerPrefs "Language").
/// A text without a translation stays as it is.
/// </summary>
public static class Localization
{
    public static string GetLocalizedText(string key)
    {
        foreach (Language language in Object.FindObjectsOfType<Language>())
        {
            string text = language.language == PlayerPrefs.GetString("Language") ? language.getTranslation(key) : null;
            if (text != null)
            {
                return text;
            }
        }
        return key;
    }

    public static string Get(string key, bool toUpper)
    {
        string text = GetLocalizedText(key);
        return toUpper ? text.ToUpper() : text;
    }

    /// <summary>
    /// Throws MissingLocalizationException for an empty text.
    /// </summary>
    public static string GetTranslation(this string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            throw new MissingLocalizationException("Nothing to translate.");
        }
        return GetLocalizedText(text);
    }

    public static string l2Loc(this string text)
    {
        return GetLocalizedText(text);
    }
}
