/// <summary>
/// Seasons with events of their own.
/// </summary>
public enum Seasons
{
    None,
    Halloween,
    December
}
