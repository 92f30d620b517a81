using System;

/// <summary>
/// A player's saved screen size: the scale of the screen and whether its viewport mask shows.
/// </summary>
[Serializable]
public class GameSizeSaver
{
	public string Identifier;

	public float size = 1f;

	public bool show_size = true;
}
