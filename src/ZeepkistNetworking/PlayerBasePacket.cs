namespace ZeepkistNetworking
{
	/// <summary>
	/// A player as the server describes it.
	/// </summary>
	public class PlayerBasePacket
	{
		public uint Id;
		public bool Steamworks;
		public ulong Steamid;
		public ulong DiscordID;
		public string Username;
		public bool IsHost;
		public bool CanActAsHost;
		public bool HasChampionship;
		public string Lobby;
		public int Champ;
		public PlayerCosmeticsPacket Cosmetics;
	}
}
