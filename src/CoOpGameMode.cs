/// <summary>
/// A race that players play together on split screens; its results read as a default race.
/// </summary>
public class CoOpGameMode : GameMode_DefaultRace
{
}
