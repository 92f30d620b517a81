/// <summary>
/// A paraglider item.
/// </summary>
public class Paraglider : Object_Paraglider
{
}
