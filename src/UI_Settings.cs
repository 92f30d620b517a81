using UnityEngine;

/// <summary>
/// Interface settings the online code reads.
/// </summary>
public static class UI_Settings
{
	public static Color pingTextColor = Color.white;
}
