using UnityEngine;

/// <summary>
/// The interface colours used by race messages.
/// </summary>
public static class CY_Colour
{
	public static Color uiYellow = new Color(1f, 0.8f, 0f);

	public static Color uiRed = new Color(0.9f, 0.1f, 0.1f);
}
