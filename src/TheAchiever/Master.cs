using System.Collections.Generic;

namespace TheAchiever
{
	/// <summary>
	/// Players muted by the local player, by Steam id.
	/// </summary>
	public static class Master
	{
		public static List<ulong> MutedSteamIDs;
	}
}
