using System;

/// <summary>
/// Sends race events to the other players: EventRaised receives each event with its code, its
/// content and whether it must arrive.
/// </summary>
public static class NetworkingManager
{
	public static Action<byte, object, bool> EventRaised;

	public static void RaiseEvent(byte eventCode, object content, bool reliable)
	{
		EventRaised?.Invoke(eventCode, content, reliable);
	}
}
