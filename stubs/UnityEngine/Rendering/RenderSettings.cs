// Stand-in for UnityEngine's RenderSettings: the scene's skybox, ambient light and fog, kept as set; nothing is drawn.
namespace UnityEngine
{
    public sealed class RenderSettings : Object
    {
        public static Material skybox;
        public static Color ambientSkyColor;
        public static Color ambientEquatorColor;
        public static Color ambientGroundColor;
        public static bool fog;
        public static float fogDensity;
        public static Color fogColor;
    }
}
