namespace ZeepkistNetworking
{
	/// <summary>
	/// Answer to CreateLobbyPacket: the new lobby, or why it failed.
	/// </summary>
	public class CreateLobbyResponsePacket
	{
		public bool Success;
		public string Error;
		public ZeepkistLobby NewLobby;
	}
}
