using System;

/// <summary>
/// Tells the season from the date: October is Halloween, December is December.
/// </summary>
public static class SeasonManager
{
    public static Seasons GetSeason()
    {
        switch (DateTime.Now.Month)
        {
        case 10:
            return Seasons.Halloween;
        case 12:
            return Seasons.December;
        default:
            return Seasons.None;
        }
    }
}
