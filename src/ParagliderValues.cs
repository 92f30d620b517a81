/// <summary>
/// A paraglider as the garage menu shows it.
/// </summary>
public class ParagliderValues : Object_Paraglider
{
}
