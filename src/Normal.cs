/// <summary>
/// The normal soapbox, which counts as unlocked for everyone.
/// </summary>
public class Normal : Object_Soapbox
{
}
