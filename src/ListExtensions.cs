using System.Collections.Generic;

/// <summary>
/// Extension methods on lists.
/// </summary>
public static class ListExtensions
{
	public static void RemoveNullEntries<T>(this List<T> list) where T : class
	{
		list.RemoveAll(entry => entry == null);
	}
}
