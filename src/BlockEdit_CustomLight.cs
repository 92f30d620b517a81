using UnityEngine;
using UnityEngine.Events;

//This script is attached to a Custom light in the editor, it allows you to tell the default light 
//important information, and it conveys infomation to the default light
//from a UI perspective

//When you click a button or move a slider, it will grab the new values from the Lev_central
//then put them in the proper variables, then it will change the light accordingly
//it also saves them to the blockproperties object in the main Custom light object, which actually persists (just for this Custom light)
public class BlockEdit_CustomLight : BlockEdit {
    public LampBrightness brightnessScript;


    public LEV_InspectorBridge bridge;

    public LightLOD lightLOD;

    /// <summary>
    /// These numbers pick the inspector rows for color, saturation, brightness and the volumetric
    /// toggle, 7 through 10.
    /// </summary>
    public int NUMBER_color = 7;
    public float color018;

    public int NUMBER_saturation = 8;
    public float saturation;

    public int NUMBER_brightness = 9;
    public float brightness;

    public int NUMBER_volumetric = 10;
    public bool volumetric;

    /// <summary>
    /// Held so the listener can be detached later using the same delegate.
    /// </summary>
    public UnityAction ACTION_lightValueChanged;

    [ManualHook]
    public void Awake() {
        ACTION_lightValueChanged = LightValueChanged;
        bridge.GetValueChanged(NUMBER_color).AddListener(ACTION_lightValueChanged);
        bridge.GetValueChanged(NUMBER_saturation).AddListener(ACTION_lightValueChanged);
        bridge.GetValueChanged(NUMBER_brightness).AddListener(ACTION_lightValueChanged);
        bridge.GetValueChanged(NUMBER_volumetric).AddListener(ACTION_lightValueChanged);
    }

    [ManualHook]
    public void LightValueChanged() {
        color018 = bridge.GetFloatValue(NUMBER_color);
        saturation = bridge.GetFloatValue(NUMBER_saturation);
        brightness = bridge.GetFloatValue(NUMBER_brightness);
        volumetric = bridge.GetFloatValue(NUMBER_volumetric) == 1f;
        SavePropertiesToMain(true);
        UpdateLight(false);
    }

    [ManualHook]
    public override void LoadProperties()
    {
        color018 = properties2.properties[NUMBER_color];
        saturation = properties2.properties[NUMBER_saturation];
        brightness = properties2.properties[NUMBER_brightness];
        volumetric = properties2.properties[NUMBER_volumetric] == 1f;
        UpdateLight(true);
    }

    [ManualHook]
    public override void SavePropertiesToMain(bool breakValidation)
    {
        properties2.properties[NUMBER_color] = color018;
        properties2.properties[NUMBER_saturation] = saturation;
        properties2.properties[NUMBER_brightness] = brightness;
        properties2.properties[NUMBER_volumetric] = volumetric ? 1f : 0f;
    }

    [ManualHook]
    public override void CreateBlock(BlockProperties prop)
    {
        // A new block starts with the light's own values.
        while (prop.properties.Count <= Mathf.Max(NUMBER_color, NUMBER_saturation, NUMBER_brightness, NUMBER_volumetric)) {
            prop.properties.Add(0f);
        }
        SavePropertiesToMain(false);
        LoadProperties();
    }

    [ManualHook]
    public void UpdateLight(bool loadedValue) {
        // The colour goes round the hues in 18 steps; the lights shine in it with the saturation and
        // brightness, their volumetric light on or off.
        Color color = Color.HSVToRGB(color018 / 18f % 1f, saturation, 1f);
        foreach (Light light in lightLOD.GetComponentsInChildren<Light>(true)) {
            light.color = color;
            light.intensity = brightness;
        }
        foreach (HxVolumetricLight volume in lightLOD.GetComponentsInChildren<HxVolumetricLight>(true)) {
            volume.enabled = volumetric;
        }
        bridge.ShowFloatValue(NUMBER_color, color018);
        bridge.ShowFloatValue(NUMBER_saturation, saturation);
        bridge.ShowFloatValue(NUMBER_brightness, brightness);
        bridge.ShowFloatValue(NUMBER_volumetric, volumetric ? 1f : 0f);
    }
}
