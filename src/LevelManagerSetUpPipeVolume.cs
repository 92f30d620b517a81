using System;

/// <summary>
/// Hook raised when the lobby's level is ready locally, for what sets up its volumes.
/// </summary>
public static class LevelManagerSetUpPipeVolume
{
	public static event Action OnRpcCall;

	public static void RpcCallHook()
	{
		OnRpcCall?.Invoke();
	}
}
