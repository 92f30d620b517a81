/*
 * Defines the skybox description that CustomSkyboxHelpers turns into JSON: a version plus groups
 * of sky, ambient, fog, sun, volumetric and sky-object settings. Fields inside those groups are
 * serialized under short JsonProperty keys. The same class also carries editor state marked
 * JsonIgnore. It loads that state from PlayerPrefs or from a level's data, and turns the custom
 * sky objects back into JSON text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
public class SkyboxCreator_DataObject
{
    /// <summary>
    /// This is serialized under its own name, as are the groups below, since they carry no
    /// JsonProperty.
    /// </summary>
    public int version;

    /// <summary>
    /// Header only labels fields in the Unity inspector and does not affect the JSON.
    /// </summary>
    [Header("Skybox")]
    public SkyboxCreator_SkyShaderSettings skybox;

    [Header("Ambient")]
    public SkyboxCreator_AmbientSettings ambient;

    [Header("Fog")]
    public SkyboxCreator_FogSettings fog;

    [Header("Sun")]
    public SkyboxCreator_SunSettings sun;

    [Header("Volumetrics")]
    public SkyboxCreator_VolumetricSettings volumetrics;

    [Header("SkyObjects")]
    public SkyboxCreator_BuiltInSkyObjects builtInSkyObjects;
    public List<SkyboxCreator_SkyObject> customSkyboxObjects;

    /// <summary>
    /// The skybox editor's names for the profile numbers.
    /// </summary>
    public enum SkyboxCreator_Profiles
    {
        /// <summary>
        /// Declaration order sets the numbers: MatchTheme is 0 and Custom is 7.
        /// </summary>
        MatchTheme,
        DayInSea,
        DayInSand,
        NightInSea,
        NightInSand,
        SeaUnderwater,
        SandUnderwater,
        Custom
    }

    // Editor state; the editor keeps it in PlayerPrefs, not in this JSON.
    [JsonIgnore]
    public bool isActiveOnStart = true;
    /// <summary>
    /// This is an index into SkyboxCreator_Profiles, read from PlayerPrefs or from a level.
    /// </summary>
    [JsonIgnore]
    public int profile;
    /// <summary>
    /// Selects an entry of skyObjects. Loading saved state resets it to 0 when it is not below
    /// skyObjects.Count.
    /// </summary>
    [JsonIgnore]
    public int customIndex;
    [JsonIgnore]
    public List<SkyboxCreator_DataObject_SkyObjectSettings> skyObjects = new List<SkyboxCreator_DataObject_SkyObjectSettings>();

    /// <summary>
    /// The saved custom sky objects a profile starts with, as PlayerPrefs text. Every profile
    /// starts with none.
    /// </summary>
    public static string ToRawCustomSkyObjects(int profileIndex)
    {
        // Serializes an empty list, which gives the text [] for any profileIndex.
        return JsonConvert.SerializeObject(new List<SkyboxCreator_DataObject_SkyObject>());
    }

    /// <summary>
    /// The custom sky objects in the same text, as a level keeps them.
    /// </summary>
    public string ToRawCustomSkyObjects()
    {
        // Each settings entry is first converted to its serializable form, so that
        // ReadCustomSkyObjects can read the text back.
        return JsonConvert.SerializeObject(skyObjects.ConvertAll(skyObject => skyObject.ToSkyboxCreatorDataObject_SkyObject()));
    }

    /// <summary>
    /// Back to the default: active on start, profile 0, no custom sky objects.
    /// </summary>
    public void ResetCustomSkyObject()
    {
        isActiveOnStart = true;
        profile = 0;
        customIndex = 0;
        skyObjects = new List<SkyboxCreator_DataObject_SkyObjectSettings>();
    }

    public void ClearSelectedCustomSkyObject()
    {
        // Only the selection resets; the list and the profile stay as they are.
        customIndex = 0;
    }

    /// <summary>
    /// The skybox manager that draws this skybox.
    /// </summary>
    public SkyboxManager GetCurrentSkyboxObject()
    {
        return SkyboxManager.Current;
    }

    /// <summary>
    /// Loads the state the skybox editor saved in PlayerPrefs. The chosen object stays chosen
    /// while it is still in the list.
    /// </summary>
    public void FromSkyStringSaved()
    {
        // GetInt returns 0 for a missing key. So when nothing is saved, the skybox is not active
        // on start and the profile is 0.
        isActiveOnStart = PlayerPrefs.GetInt("skyboxEditor_skyboxActiveOnStart") == 1;
        profile = PlayerPrefs.GetInt("skyboxEditor_skyboxProfile");
        // A missing key gives an empty string and therefore an empty list.
        skyObjects = ReadCustomSkyObjects(PlayerPrefs.GetString("skyboxEditor_skyboxCustom"));
        // This is checked after the list is replaced: with 2 objects loaded, a customIndex of 3
        // goes back to 0.
        if (customIndex >= skyObjects.Count)
        {
            customIndex = 0;
        }
    }

    /// <summary>
    /// Takes the profile and custom sky objects stored in a level's data.
    /// </summary>
    public void FromV15DataJSON(v15DataJSON data)
    {
        // isActiveOnStart is left as it was.
        profile = data.skybox;
        customIndex = 0;
        skyObjects = ReadCustomSkyObjects(data.skyboxCustom);
    }

    private static List<SkyboxCreator_DataObject_SkyObjectSettings> ReadCustomSkyObjects(string raw)
    {
        List<SkyboxCreator_DataObject_SkyObjectSettings> list = new List<SkyboxCreator_DataObject_SkyObjectSettings>();
        // Null or empty text gives an empty list instead of reaching the deserializer.
        if (!string.IsNullOrEmpty(raw))
        {
            foreach (SkyboxCreator_DataObject_SkyObject skyObject in JsonConvert.DeserializeObject<List<SkyboxCreator_DataObject_SkyObject>>(raw))
            {
                // Each stored object becomes a new settings entry through
                // FromSkyboxCreatorDataObject_SkyObjectSettingsDeepCopyJSON.
                list.Add(new SkyboxCreator_DataObject_SkyObjectSettings().FromSkyboxCreatorDataObject_SkyObjectSettingsDeepCopyJSON(skyObject));
            }
        }
        return list;
    }
}

/// <summary>
/// Serializable lets Unity show and store this group in the inspector; the JSON keys come from
/// JsonProperty.
/// </summary>
[Serializable]
public class SkyboxCreator_SkyShaderSettings
{
    /// <summary>
    /// These short keys are the saved format. If one is renamed, the value in older JSON is not
    /// read, and the field keeps its default.
    /// </summary>
    [JsonProperty("s")]
    public int shader; // enum
    [JsonProperty("ex")]
    public decimal exposure; // atmospherics
    [JsonProperty("c1")]
    public CC3 color1;
    [JsonProperty("c2")]
    public CC3 color2;
    [JsonProperty("c3")]
    public CC3 color3;
    [JsonProperty("c4")]
    public CC3 color4;
}

[Serializable]
public class SkyboxCreator_AmbientSettings
{
    [JsonProperty("t")]
    public CC3 top;
    [JsonProperty("m")]
    public CC3 mid;
    [JsonProperty("b")]
    public CC3 bot;
}

[Serializable]
public class SkyboxCreator_FogSettings
{
    /// <summary>
    /// Keys only need to be unique within one class, so "c" can be reused across classes.
    /// </summary>
    [JsonProperty("_fg")]
    public bool useFog; // checkbox
    [JsonProperty("dn")]
    public decimal density; // atmospherics
    [JsonProperty("c")]
    public CC3 color;
}

[Serializable]
public class SkyboxCreator_SunSettings
{
    [JsonProperty("r")]
    public CV3 euler;
    [JsonProperty("c")]
    public CC3 color;
    [JsonProperty("c_lofi")]
    public CC3 colorLowGraphics;
    [JsonProperty("i")]
    public decimal intensity;
    [JsonProperty("sh")]
    public decimal shadow; // atmospherics
    [JsonProperty("dlb")]
    public decimal defaultLampBrightness; // default lamp brightness
    [JsonProperty("_nite")]
    public bool isNight;

    /// <summary>
    /// Backlight settings: a second direction, an intensity and a colour, enabled by drawBacklight.
    /// </summary>
    [JsonProperty("_blt")]
    public bool drawBacklight;
    [JsonProperty("bltr")]
    public CV3 eulerBacklight;
    [JsonProperty("blti")]
    public decimal backlightIntensity;
    [JsonProperty("bltc")]
    public CC3 backlightColor;
}

[Serializable]
public class SkyboxCreator_VolumetricSettings
{
    [JsonProperty("dn")]
    public decimal density; // atmospherics
    [JsonProperty("mie")]
    public decimal mie; // atmospherics
    [JsonProperty("x1")]
    public decimal extinct1; // atmospherics
    [JsonProperty("x2")]
    public decimal extinct2; // atmospherics
    [JsonProperty("a")]
    public decimal ambientStrength; // atmospherics
    [JsonProperty("_c")]
    public bool useCustomColor;
    [JsonProperty("c")]
    public CC3 color;
}

[Serializable]
public class SkyboxCreator_BuiltInSkyObjects
{
    /// <summary>
    /// Each built-in object has a draw flag, a rotation and a scale, keyed by a shared prefix such
    /// as _s, _s2 or _m.
    /// </summary>
    [JsonProperty("_s")]
    public bool drawSun; // checkbox
    [JsonProperty("_sr")]
    public CV3 euler_Sun;
    [JsonProperty("_ss")]
    public CV3 scale_Sun;

    [JsonProperty("_s2")]
    public bool drawSun2; // checkbox
    [JsonProperty("_s2r")]
    public CV3 euler_Sun2;
    [JsonProperty("_s2s")]
    public CV3 scale_Sun2;

    [JsonProperty("_m")] 
    public bool drawMoon; // checkbox
    [JsonProperty("_mr")]
    public CV3 euler_Moon;
    [JsonProperty("_ms")]
    public CV3 scale_Moon;

    [JsonProperty("_m2")]
    public bool drawBloodMoon; // checkbox
    [JsonProperty("_m2r")]
    public CV3 euler_BloodMoon;
    [JsonProperty("_m2s")]
    public CV3 scale_BloodMoon;

    [JsonProperty("_r")]
    public bool drawRetrowaveSun;
    [JsonProperty("_rr")]
    public CV3 euler_RetrowaveSun;
    [JsonProperty("_rs")]
    public CV3 scale_RetrowaveSun;

    [JsonProperty("_e")]
    public bool drawStars; // checkbox
    [JsonProperty("_er")]
    public CV3 euler_Stars;
    [JsonProperty("_es")]
    public CV3 scale_Stars;

    [JsonProperty("_c")]
    public bool drawClouds; // checkbox
    [JsonProperty("_cr")]
    public CV3 euler_Clouds;
    [JsonProperty("_cs")]
    public CV3 scale_Clouds;
}

[Serializable]
public class SkyboxCreator_SkyObject
{
    [JsonProperty("obj")] 
    public int obj; // enum
    [JsonProperty("s")]
    public CV3 scale;
    [JsonProperty("s2")]
    public CV3 scaleSelf;
    [JsonProperty("r")]
    public CV3 euler;
    [JsonProperty("r2")]
    public CV3 eulerSelf;
    /// <summary>
    /// Each entry pairs a preset colour index with a useCustomMaterial flag and a custom material.
    /// </summary>
    [JsonProperty("m")] 
    public List<SkyboxCreator_SkyMaterial> customMats;
}

[Serializable]
public class SkyboxCreator_SkyMaterial
{
    [JsonProperty("p")]
    public int presetColor;
    [JsonProperty("u")]
    public bool useCustomMaterial;
    [JsonProperty("c")]
    public SkyMaterialCustom customSkyMaterial;
}

[Serializable]
public class SkyMaterialCustom
{
    /// <summary>
    /// Shader, shininess and colour of a custom material; emission is a checkbox with its own
    /// colour.
    /// </summary>
    [JsonProperty("s")] 
    public int shader;
    [JsonProperty("g")]
    public decimal shininess;
    [JsonProperty("c")]
    public CC3 color;
    [JsonProperty("_em")]
    public bool emission; // checkbox
    [JsonProperty("emc")]
    public CC3 emissionColor;
}
