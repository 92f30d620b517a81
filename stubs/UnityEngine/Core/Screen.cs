// Stand-in for UnityEngine's Screen, Resolution, QualitySettings, Cursor and GUIUtility: a 1920x1080 60 Hz screen whose window takes the
// resolution set; settings keep their values.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

    // The monitor's modes are 1280x720, 1600x900 and 1920x1080 at 60 Hz; SetResolution sizes the game's window.
    public static class Screen
    {
        static Resolution window;

        public static int width => window.width;
        public static int height => window.height;
        public static FullScreenMode fullScreenMode { get; set; }
        public static Resolution currentResolution => new Resolution { width = 1920, height = 1080, refreshRate = 60 };
        public static Resolution[] resolutions => new[]
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1600, height = 900, refreshRate = 60 },
            currentResolution,
        };

        /// <summary>
        /// Width and height change at once in this stub, while Unity applies a resolution switch
        /// only after the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode, int preferredRefreshRate)
        {
            window = new Resolution { width = width, height = height, refreshRate = preferredRefreshRate };
            fullScreenMode = fullscreenMode;
        }

        internal static void ResetScreen()
        {
            window = currentResolution;
            fullScreenMode = FullScreenMode.FullScreenWindow;
        }

        static Screen() => ResetScreen();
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
        /// <summary>
        /// An empty body in this stub: Unity sets the hardware or software cursor image, but here
        /// the cursor does not change.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// A plain string in this stub; Unity reads and writes the operating system's clipboard
        /// through this property.
        /// </summary>
        public static string systemCopyBuffer { get; set; } = "";
    }
}
