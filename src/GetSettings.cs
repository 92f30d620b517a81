/*
 * Returns the first loaded GameSettingsScriptableObject that Resources finds, or null when none is
 * loaded.
 */
using System.Linq;
using UnityEngine;

public static class GetSettings
{
	public static GameSettingsScriptableObject Get()
	{
		return Resources.FindObjectsOfTypeAll<GameSettingsScriptableObject>().FirstOrDefault();
	}
}
