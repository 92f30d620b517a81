using System;
using ZeepkistClient;

/// <summary>
/// Online events for components to subscribe to; they hand on to ZeepkistNetwork's own events.
/// </summary>
public class OnlineEvents
{
	public static OnlineEvents Static = new OnlineEvents();

	public event Action<ZeepkistNetworkPlayer> PlayerConnected
	{
		add { ZeepkistNetwork.PlayerConnected += value; }
		remove { ZeepkistNetwork.PlayerConnected -= value; }
	}
}
