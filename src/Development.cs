using UnityEngine;

/// <summary>
/// Log lines of the online code, handed on to the engine log.
/// </summary>
public static class Development
{
	public static void Log(string message)
	{
		Debug.Log(message);
	}

	public static void LogWarning(string message)
	{
		Debug.LogWarning(message);
	}

	public static void LogError(string message)
	{
		Debug.LogError(message);
	}
}
