/// <summary>
/// A pair of glasses, kept in the same HatValues form as hats.
/// </summary>
public class Glasses : HatValues
{
}
