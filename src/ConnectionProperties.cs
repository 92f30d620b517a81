/// <summary>
/// The connection state of this machine: online or not, and whether it hosts the race. Offline,
/// this machine hosts its own race.
/// </summary>
public static class ConnectionProperties
{
	public static bool IsOnline;

	public static bool AmIHost
	{
		get { return !IsOnline || NetworkMaster.amHosting; }
	}
}
