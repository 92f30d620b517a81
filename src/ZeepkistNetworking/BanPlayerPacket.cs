namespace ZeepkistNetworking
{
	/// <summary>
	/// The host bans the Steam id, or lifts its ban when it is banned.
	/// </summary>
	public class BanPlayerPacket
	{
		public ulong SteamID;
	}
}
