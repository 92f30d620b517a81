namespace ZeepkistNetworking
{
	/// <summary>
	/// A lobby's game went on or offline.
	/// </summary>
	public class ChangeLobbyGameStatePacket
	{
		public string Id;
		public bool IsOnline;
	}
}
