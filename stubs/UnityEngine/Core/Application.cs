// Stand-in for UnityEngine.Application and RuntimePlatform: a Linux player; persistentDataPath from PERSISTENT_DATA_PATH, else ~/.local/share/soapbox-game.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor = 7, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "soapbox-game");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Lies under persistentDataPath here, whereas in a Unity player dataPath is the game's own
        /// data folder beside its executable.
        /// </summary>
        public static string dataPath => persistentDataPath + "/Data";
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static bool isFocused => true;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static string version => "1";
        public static int targetFrameRate { get; set; } = -1;

        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

        public static event Action quitting;

        public static void Quit()
        {
            Frames.QuitRequested = true;
            quitting?.Invoke();
        }
    }
}
