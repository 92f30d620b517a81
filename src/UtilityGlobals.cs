using UnityEngine;

/// <summary>
/// Lookups of the scene's central objects.
/// </summary>
public static class UtilityGlobals
{
	public static LEV_LevelEditorCentral GetLevelEditorCentral()
	{
		return Object.FindObjectOfType<LEV_LevelEditorCentral>();
	}
}
