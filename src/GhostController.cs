/// <summary>
/// What a remote soapbox is doing, as PlayerZeepkistStatePacket carries it.
/// </summary>
public static class GhostController
{
	public enum GState
	{
		Driving,
		Dead,
		Finished,
		Spectating
	}
}
