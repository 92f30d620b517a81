// Stand-in for UnityEngine.Scripting.GarbageCollector: keeps the mode that is set.
namespace UnityEngine.Scripting
{
    public static class GarbageCollector
    {
        public enum Mode { Disabled, Enabled, Incremental }

        public static Mode GCMode { get; set; } = Mode.Enabled;
    }
}
