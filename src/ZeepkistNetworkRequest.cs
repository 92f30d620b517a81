/// <summary>
/// A change the host asks of the lobby. Sending completes it and hands it to the receiver, which
/// takes the result into its menu.
/// </summary>
public class ZeepkistNetworkRequest
{
	public delegate void LobbyRequestReceiver(ZeepkistNetworkRequest request);

	public bool sent;

	public virtual void Send(LobbyRequestReceiver receiver)
	{
		sent = true;
		receiver(this);
	}
}
