/// <summary>
/// A soapbox as the garage menu shows it.
/// </summary>
public class CarValues : Object_Soapbox
{
}
