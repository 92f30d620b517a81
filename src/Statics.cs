using UnityEngine;

/// <summary>
/// Constants of the running game.
/// </summary>
public static class Statics
{
	public static string VERSION
	{
		get { return Application.version; }
	}
}
