/// <summary>
/// The kind of level a race is held in.
/// </summary>
public enum LevelType
{
	Adventure,
	Freeplay,
	Test,
	OnlineFreeplayClimb,
	OnlineFreeplayRace
}
