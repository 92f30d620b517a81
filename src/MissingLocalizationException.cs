using System;

/// <summary>
/// Thrown when a text has nothing that can be translated.
/// </summary>
public class MissingLocalizationException : Exception
{
    public MissingLocalizationException(string message) : base(message)
    {
    }
}
