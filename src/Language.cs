using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One language, with its file path and a table from original to translated text.
/// </summary>
public class Language : MonoBehaviour
{
    public string language = "";
    public string path;

    // Translates original text
    public Dictionary<string, string> dictionary = new Dictionary<string, string>();

    /// <summary>
    /// Null when the language has no translation for the text: not listed, or listed without one.
    /// </summary>
    public string getTranslation(string original)
    {
        if (dictionary.TryGetValue(original, out string translation) && translation != "")
        {
            return translation;
        }
        return null;
    }

}
