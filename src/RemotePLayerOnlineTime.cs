/// <summary>
/// How long a remote player has been in the lobby, in whole seconds.
/// </summary>
public class RemotePLayerOnlineTime
{
	public long hundrets;
}
