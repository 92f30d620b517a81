using System.Globalization;
using System.Text.RegularExpressions;

/// <summary>
/// Reads the numbers kept in the names of the adventure's computer cars.
/// </summary>
public static class LevelListingAiCars
{
    /// <summary>
    /// The first number after key in text (or anywhere in text when key is absent); 0 when there is none.
    /// </summary>
    public static float GetEvenNumberFromString(string text, string key)
    {
        int start = text.IndexOf(key);
        Match match = Regex.Match(start < 0 ? text : text.Substring(start + key.Length), @"\d+(\.\d+)?");
        return match.Success ? float.Parse(match.Value, CultureInfo.InvariantCulture) : 0f;
    }
}
