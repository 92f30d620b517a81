using System;

/// <summary>
/// One level of a lobby playlist: its place in the playlist, name, level ID and, for a level
/// loaded from a saved playlist, the level file as Base64.
/// </summary>
[Serializable]
public class OnlineZeeplevel
{
	public int theIndex;
	public string name;
	public string levelID;
	public string base64;

	public OnlineZeeplevel()
	{
	}

	public OnlineZeeplevel(int theIndex, string name, string levelID, string base64)
	{
		this.theIndex = theIndex;
		this.name = name;
		this.levelID = levelID;
		this.base64 = base64;
	}
}
