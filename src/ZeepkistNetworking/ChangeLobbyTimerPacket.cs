namespace ZeepkistNetworking
{
	/// <summary>
	/// Starts, extends or stops the lobby's round timer.
	/// </summary>
	public class ChangeLobbyTimerPacket
	{
		public bool Active;
		public bool Extend;
		public float TimerLeftToExtend;
		public float TimeLeftToExtend;
	}
}
