using System;

/// <summary>
/// One level in a saved playlist file: name, level ID and the level file as Base64.
/// </summary>
[Serializable]
public class PlaylistListLevelJSON
{
	public string name;
	public string id;
	public string base64;
}
