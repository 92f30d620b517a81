using UnityEngine;

/// <summary>
/// Colour helpers for the interface.
/// </summary>
public static class AppearanceController
{
	/// <summary>
	/// Tints the colour by the filter, channel by channel.
	/// </summary>
	public static Color GetColorWithFilter(Color color, Color filter)
	{
		return color * filter;
	}
}
