namespace ZeepkistNetworking
{
	/// <summary>
	/// The lobby's game settings.
	/// </summary>
	public class GameSettingsPacket
	{
		public ServerGameSettings settings;
	}
}
