// Stand-in for UnityEngine's Screen, Resolution, QualitySettings, Cursor and GUIUtility: a 1920x1080 60 Hz screen; settings keep their values.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
        public static Resolution currentResolution => new Resolution { width = 1920, height = 1080, refreshRate = 60 };
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public enum CursorLockMode { None, Locked, Confined }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }
}
