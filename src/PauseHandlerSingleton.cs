using UnityEngine;

/// <summary>
/// The one pause state the cameras read; paused as PauseHandler counts it, when time stands still.
/// </summary>
public class PauseHandlerSingleton
{
	private static readonly PauseHandlerSingleton instance = new PauseHandlerSingleton();

	public static PauseHandlerSingleton GetInstance()
	{
		return instance;
	}

	public bool isPaused
	{
		get { return Time.timeScale <= 0f; }
	}
}
