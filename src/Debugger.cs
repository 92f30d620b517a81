using UnityEngine;

/// <summary>
/// Debug messages grouped by subject.
/// </summary>
public static class Debugger
{
	public static void LevelEditorMarble(string message)
	{
		Debug.Log("[Marble] " + message);
	}
}
