/// <summary>
/// A horn item.
/// </summary>
public class Horn : Object_Horn
{
}
