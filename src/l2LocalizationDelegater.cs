using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Translates editor text through the loaded language tables. English, unknown text and
/// whitelisted variables stay as they are.
/// </summary>
public static class l2LocalizationDelegater
{
    public static string Localize(string input, string language, List<string> whiteListedVariables)
    {
        if (language == "en" || language == "" || whiteListedVariables.Contains(input))
        {
            return input;
        }
        LocalizationManager manager = Object.FindObjectOfType<LocalizationManager>();
        if (manager != null && manager.languages != null)
        {
            foreach (Language table in manager.languages)
            {
                string translation = table.language == language ? table.getTranslation(input) : null;
                if (translation != null)
                {
                    return translation;
                }
            }
        }
        return input;
    }
}
