namespace ZeepkistNetworking
{
	/// <summary>
	/// How a join went, as JoinLobbyResponsePacket.Result carries it.
	/// </summary>
	public enum JoinLobbyResult
	{
		Success,
		LobbyNotFound,
		LobbyFull,
		Banned
	}
}
