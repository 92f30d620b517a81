using System.Collections.Generic;

/// <summary>
/// Finds the network managers: the client's and the server's, each broadcasting messages to the
/// other players.
/// </summary>
public static class InstanceFinder
{
	/// <summary>
	/// Keeps the messages broadcast through it, in order, for the connection to send.
	/// </summary>
	public class Broadcaster
	{
		public readonly List<object> outbox = new List<object>();

		public void Broadcast<T>(T message)
		{
			outbox.Add(message);
		}
	}

	public static readonly Broadcaster ClientManager = new Broadcaster();

	public static readonly Broadcaster ServerManager = new Broadcaster();
}
