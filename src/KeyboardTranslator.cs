/// <summary>
/// The text a hotkey label shows for an action, on the device used last.
/// </summary>
public static class KeyboardTranslator
{
    public static string FinalString(InputActionScriptableObject action)
    {
        return action == null ? "" : action.GetLocalizedName();
    }
}
