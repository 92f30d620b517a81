using System.Collections.Generic;

namespace ZeepkistNetworking
{
	/// <summary>
	/// Steam ids allowed to act as host; sent empty, it asks for them.
	/// </summary>
	public class CanActAsHostIDs
	{
		public List<ulong> MasterIDs;
	}
}
