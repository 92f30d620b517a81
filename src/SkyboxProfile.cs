/*
 * One sky setup: skybox material, sun direction, color and intensity, shadow strength, three
 * ambient colors and a reflection cubemap, followed by scattering, fog and the flags for night,
 * sun, moon, stars, city lights, overcast and blood moon, and a lamp brightness.
 */
using UnityEngine;

public class SkyboxProfile : MonoBehaviour
{
    public Material skybox;
    public Vector3 sunEuler;
    /// <summary>
    /// ColorUsage(false, true) hides alpha and opens the HDR color picker, so these colors can go
    /// above 1 in intensity.
    /// </summary>
    [ColorUsage(false, true)] public Color sunColor;
    [ColorUsage(false, true)] public Color sunColorNoStreetlamps;
    public float sunIntensity;
    public float shadowIntensity;
    [ColorUsage(false, true)] public Color top;
    [ColorUsage(false, true)] public Color mid;
    [ColorUsage(false, true)] public Color low;
    public Cubemap reflection;

    /* Other */
    public float HX_Density;
    public bool HX_CustomColor;
    public Color HX_Color;
    public bool HX_CustoMie;
    public float HX_Mie;
    public bool FOG_Eanbled;
    public float FOG_Density;
    public Color FOG_Color;
    public bool is_night;
    public bool have_sun;
    public bool have_brightsun;
    public bool have_moon;
    public bool have_stars;
    public bool have_lazercity;
    public bool have_lazercityBacklight;
    public bool have_cloud_overcast;
    public bool have_bloodmoon;
    public float lampBrightness;
}
