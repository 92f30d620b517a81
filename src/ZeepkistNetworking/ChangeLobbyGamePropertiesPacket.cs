namespace ZeepkistNetworking
{
	/// <summary>
	/// A lobby's game properties.
	/// </summary>
	public class ChangeLobbyGamePropertiesPacket
	{
		public string Id;
		public bool IsOnline;
		public bool Backwards;
	}
}
