/// <summary>
/// The wardrobe loaded for the player: colour values and chosen cosmetics.
/// </summary>
public class PlayerWardrobe
{
	public static PlayerWardrobe PlayerWardrobeInstance = new PlayerWardrobe();

	public StatsWardrobe SheetStats;

	public WardrobeSheet SheetWardrobe;
}
