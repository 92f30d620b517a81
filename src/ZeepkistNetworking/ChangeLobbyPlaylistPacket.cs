namespace ZeepkistNetworking
{
	/// <summary>
	/// The lobby's playlist changed.
	/// </summary>
	public class ChangeLobbyPlaylistPacket
	{
	}
}
