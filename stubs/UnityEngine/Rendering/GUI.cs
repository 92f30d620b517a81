// Stand-in for UnityEngine's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUILayoutOption): draws nothing; buttons are never pressed, controls return their input.
namespace UnityEngine
{
    public static class GUI
    {
        public static Color backgroundColor { get; set; } = Color.white;

        public static bool Button(Rect position, string text) => false;
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect, GUIStyle style) { }

        public static void EndArea() { }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;

        public static void EndScrollView() { }

        public static void Label(string text, params GUILayoutOption[] options) { }
    }

    public sealed class GUILayoutOption { }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }
}
