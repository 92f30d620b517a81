using Steamworks;

/// <summary>
/// The platform the player is signed in on: its user id, name and app ticket.
/// </summary>
public static class PlatformManager
{
	public class Platform
	{
		public ulong Id => SteamClient.SteamId;

		public string Username => SteamClient.Name;

		public byte[] GetEncryptedAppTicket()
		{
			return SteamUser.RequestEncryptedAppTicketAsync().Result;
		}
	}

	public static Platform MainPlatform = new Platform();
}
