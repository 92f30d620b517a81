// Stand-in for UnityEngine.Time: every frame advances a fixed step (0.02 s), scaled by timeScale; FixedUpdate runs per fixedDeltaTime of scaled time.
namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameStep = 0.02f;
        internal const double Eps = 1e-5;
        internal static double s_Time, s_Unscaled, s_FixedTime;
        internal static int s_Frame;
        internal static bool s_InFixed;

        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float deltaTime => s_InFixed ? fixedDeltaTime : FrameStep * timeScale;
        public static float unscaledDeltaTime => FrameStep;
        public static float realtimeSinceStartup => (float)s_Unscaled;
        public static double unscaledTimeAsDouble => s_Unscaled;

        internal static void ResetTime()
        {
            s_Time = s_Unscaled = s_FixedTime = 0;
            s_Frame = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
