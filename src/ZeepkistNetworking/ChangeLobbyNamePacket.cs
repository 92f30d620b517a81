namespace ZeepkistNetworking
{
	/// <summary>
	/// A lobby's new name.
	/// </summary>
	public class ChangeLobbyNamePacket
	{
		public string Id;
		public string Name;
	}
}
