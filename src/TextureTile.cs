using UnityEngine;

/// <summary>
/// The tint that tiled textures of the player's soapbox are drawn with.
/// </summary>
public static class TextureTile
{
	public static Color tintColor = Color.white;
}
