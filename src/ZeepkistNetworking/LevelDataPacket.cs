namespace ZeepkistNetworking
{
	/// <summary>
	/// The level the lobby plays; sent with only LevelUID, it asks for that level's data.
	/// </summary>
	public class LevelDataPacket
	{
		public LobbyLevel LevelDataArray;
	}
}
