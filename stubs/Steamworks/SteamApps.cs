// Stand-in for Facepunch.Steamworks' SteamApps and AppId: no DLC is installed.
namespace Steamworks
{
	public static class SteamApps
	{
		public static bool IsDlcInstalled(AppId appid) => false;
	}

	public struct AppId
	{
		public uint Value;

		public static implicit operator AppId(uint value) => new AppId { Value = value };

		public override string ToString() => Value.ToString();
	}
}
