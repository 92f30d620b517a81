// Stand-in for UnityEngine.Input: reads key, button, axis and mouse state that the host sets (Input.SetKey...); down/up change at the next frame's start.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_Now = new HashSet<KeyCode>(), s_Prev = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static Dictionary<string, float> s_AxesNow = new Dictionary<string, float>(), s_AxesPrev = new Dictionary<string, float>();
        static Vector3 s_MousePosition;
        static Vector2 s_Scroll, s_PendingScroll;

        public static void SetKey(KeyCode key, bool down) { if (down) s_Held.Add(key); else s_Held.Remove(key); }
        public static void SetMouseButton(int button, bool down) => SetKey(KeyCode.Mouse0 + button, down);
        public static void SetMousePosition(Vector3 position) => s_MousePosition = position;
        public static void SetMouseScrollDelta(Vector2 delta) => s_PendingScroll = delta;
        public static void SetAxis(string axisName, float value) => s_Axes[axisName] = value;

        internal static void NextFrame()
        {
            s_Prev = s_Now;
            s_Now = new HashSet<KeyCode>(s_Held);
            s_AxesPrev = s_AxesNow;
            s_AxesNow = new Dictionary<string, float>(s_Axes);
            s_Scroll = s_PendingScroll;
            s_PendingScroll = default;
        }

        internal static void ResetState()
        {
            s_Held.Clear();
            s_Axes.Clear();
            s_Now = new HashSet<KeyCode>();
            s_Prev = new HashSet<KeyCode>();
            s_AxesNow = new Dictionary<string, float>();
            s_AxesPrev = new Dictionary<string, float>();
            s_MousePosition = default;
            s_Scroll = s_PendingScroll = default;
        }

        public static bool GetKey(KeyCode key) => s_Now.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_Now.Contains(key) && !s_Prev.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !s_Now.Contains(key) && s_Prev.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        public static Vector3 mousePosition => s_MousePosition;
        public static Vector2 mouseScrollDelta => s_Scroll;

        /// <summary>
        /// Unlike Unity, which throws an ArgumentException for an axis that is not set up and
        /// smooths axis values by sensitivity and gravity, this stub gives 0 for an unknown name
        /// and otherwise the raw value last set as of NextFrame.
        /// </summary>
        public static float GetAxis(string axisName) => s_AxesNow.TryGetValue(axisName, out float v) ? v : 0f;
        static float Prev(string axisName) => s_AxesPrev.TryGetValue(axisName, out float v) ? v : 0f;
        public static bool GetButtonDown(string buttonName) => GetAxis(buttonName) != 0f && Prev(buttonName) == 0f;
        public static bool GetButtonUp(string buttonName) => GetAxis(buttonName) == 0f && Prev(buttonName) != 0f;

        public static void ResetInputAxes()
        {
            s_Now.Clear();
            s_AxesNow.Clear();
        }
    }
}
