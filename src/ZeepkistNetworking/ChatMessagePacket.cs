namespace ZeepkistNetworking
{
	/// <summary>
	/// A chat line from the player with this id.
	/// </summary>
	public class ChatMessagePacket
	{
		public uint Id;
		public string Message;
	}
}
