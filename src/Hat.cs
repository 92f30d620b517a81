/// <summary>
/// A hat; progression counts it in the Hat family.
/// </summary>
public class Hat : HatValues
{
}
