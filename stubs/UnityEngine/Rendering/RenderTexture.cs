// Stand-in for UnityEngine's RenderTexture and Cubemap: keep their size; nothing renders into them, so they read back blank.
namespace UnityEngine
{
    public enum RenderTextureFormat { ARGB32 = 0 }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            w = width;
            h = height;
        }

        public void Release() { }
    }

    public class Cubemap : Texture
    {
        internal Cubemap() { }
    }
}
