/// <summary>
/// Times of the level setup, in unscaled seconds since the start.
/// </summary>
public static class EndTimer
{
	public static double LevelSetupTime;
}
