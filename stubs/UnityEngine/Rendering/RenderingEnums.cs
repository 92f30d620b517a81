// Stand-in for UnityEngine.Rendering's ShadowCastingMode and UnityEngine.Experimental.Rendering's GraphicsFormat and TextureCreationFlags.
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
}

namespace UnityEngine.Experimental.Rendering
{
    public enum GraphicsFormat { None = 0, R8G8B8A8_SRGB = 4 }

    [System.Flags]
    public enum TextureCreationFlags { None = 0, DontInitializePixels = 4 }
}
