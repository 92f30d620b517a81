using System;

/// <summary>
/// Message a player broadcasts once the level is loaded: the game version and 1 for loaded.
/// </summary>
[Serializable]
public class NetworkingPlayerLevelLoad
{
	public string version;

	public int everythingLoaded;
}
