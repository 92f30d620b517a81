/// <summary>
/// The wrecking ball soapbox, which counts as unlocked for everyone.
/// </summary>
public class WreckingBall : Object_Soapbox
{
}
