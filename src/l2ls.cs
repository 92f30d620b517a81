/// <summary>
/// Translates skybox editor text into the language chosen in the settings.
/// </summary>
public static class l2ls
{
	public static string Translate(string input)
	{
		return l2LocalizationDelegater.Localize(input, UnityEngine.PlayerPrefs.GetString("Language"), LEV_LevelEditorCentral.whiteListedVariablesForL2);
	}
}
