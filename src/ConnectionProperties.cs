/// <summary>
/// The connection state of this machine: online or not, and whether it hosts the race.
/// </summary>
public static class ConnectionProperties
{
	public static bool IsOnline;

	public static bool AmIHost;
}
