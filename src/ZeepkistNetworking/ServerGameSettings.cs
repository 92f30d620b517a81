namespace ZeepkistNetworking
{
	/// <summary>
	/// The lobby's game settings as the server sends them; the client reads none of them yet.
	/// </summary>
	public class ServerGameSettings
	{
	}
}
