// Stand-in for Facepunch.Steamworks' DlcInformation: what SteamApps.DlcInformation lists (nothing in the stand-in).
namespace Steamworks.Data
{
	public struct DlcInformation
	{
		public AppId AppId;
		public string Name;
		public bool Available;
	}
}
