namespace ZeepkistNetworking
{
	/// <summary>
	/// A lobby turned public or private.
	/// </summary>
	public class ChangeLobbyVisibilityPacket
	{
		public string Id;
		public bool IsPublic;
	}
}
