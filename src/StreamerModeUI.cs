/// <summary>
/// Streamer mode: on while the loaded settings ask for streamer grayboxes.
/// </summary>
public static class StreamerModeUI
{
    public static bool IsStreaming
    {
        get
        {
            GameSettingsScriptableObject settings = GetSettings.Get();
            return settings != null && settings.enable_streamer_grayboxes;
        }
    }
}
