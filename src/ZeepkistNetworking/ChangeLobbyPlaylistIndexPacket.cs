namespace ZeepkistNetworking
{
	/// <summary>
	/// The playlist's current and next level; also the host's request for them.
	/// </summary>
	public class ChangeLobbyPlaylistIndexPacket
	{
		public int CurrentIndex;
		public int NextIndex;
	}
}
