namespace ZeepkistNetworking
{
	/// <summary>
	/// Hail of every connection: who connects, and the token the master server handed out.
	/// </summary>
	public class ConnectionApprovalPacket
	{
		public uint Uid;
		public int Build;
		public ulong SteamID;
		public string Username;
		public string Token;
		/// <summary>
		/// The platform's app ticket, which the master server checks against SteamID.
		/// </summary>
		public byte[] Ticket;
	}
}
