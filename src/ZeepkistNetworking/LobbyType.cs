namespace ZeepkistNetworking
{
	/// <summary>
	/// The kind of lobby the client is in.
	/// </summary>
	public enum LobbyType
	{
		Multiplayer
	}
}
