// Stand-in for UnityEngine's Light, ReflectionProbe and the shadow settings enums: light nothing, keep values.
namespace UnityEngine
{
    public enum LightShadows { None = 0, Hard = 1, Soft = 2 }

    public enum ShadowQuality { Disable = 0, HardOnly = 1, All = 2 }

    public enum ShadowResolution { Low = 0, Medium = 1, High = 2, VeryHigh = 3 }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
        public float shadowStrength = 1f;
    }

    public class ReflectionProbe : Behaviour
    {
        public int resolution = 128;
        int renders;

        // Renders nothing; each render gets the next render id, as Unity's does.
        public int RenderProbe() => ++renders;
    }
}
