using Steamworks;

/// <summary>
/// The Steam user signed in on this machine.
/// </summary>
public static class SteamUserHandler
{
    public static User LoggedInUser()
    {
        return new User { SteamId = SteamClient.SteamId };
    }

    public class User
    {
        public ulong SteamId;

        /// <summary>
        /// True only when Steam reports the DLC with this app ID as owned and installed.
        /// </summary>
        public bool IsDLC(uint appId)
        {
            return SteamApps.IsDlcInstalled(appId);
        }
    }
}
