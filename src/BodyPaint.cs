/// <summary>
/// A body paint color for the character.
/// </summary>
public class BodyPaint : CosmeticColor
{
}
