/// <summary>
/// A wheel item.
/// </summary>
public class Wheel : Object_Wheel
{
}
