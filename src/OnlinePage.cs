using System.Collections.Generic;

/// <summary>
/// State of the online page.
/// </summary>
public static class OnlinePage
{
	/// <summary>
	/// Workshop ids already downloaded this session, which need no second download.
	/// </summary>
	public static List<ulong> passList = new List<ulong>();
}
