using UnityEngine;
using UnityEngine.Events;

//This script is attached to a Custom light in the editor, it allows you to tell the default light 
//important information, and it conveys infomation to the default light
//from a UI perspective

//When you click a button or move a slider, it will grab the new values from the Lev_central
//then put them in the proper variables, then it will change the light accordingly
//it also saves them to the blockproperties object in the main Custom light object, which actually persists (just for this Custom light)
public class BlockEdit_LightAlwaysOn : BlockEdit
{
    public LampBrightness brightnessScript;

    /// <summary>
    /// Binds the always-on toggle to inspector row 1.
    /// </summary>
    public int valueNR = 1;

    public LEV_InspectorBridge bridge;
    public bool alwaysOn = false;

    public UnityAction ACTION_lightValueChanged;

    [ManualHook]
    public void Awake()
    {
        ACTION_lightValueChanged = LightValueChanged;
        bridge.GetValueChanged(valueNR).AddListener(ACTION_lightValueChanged);
    }

    [ManualHook]
    public void LightValueChanged()
    {
        alwaysOn = bridge.GetFloatValue(valueNR) == 1f;
        SavePropertiesToMain(true);
        UpdateLight(false);
    }

    [ManualHook]
    public override void LoadProperties() {
        alwaysOn = properties2.properties[valueNR] == 1f;
        UpdateLight(true);
    }

    [ManualHook]
    public override void SavePropertiesToMain(bool breakValidation) {
        properties2.properties[valueNR] = alwaysOn ? 1f : 0f;
    }

    [ManualHook]
    public override void CreateBlock(BlockProperties prop)
    {
        // A new block starts with the toggle as it is set.
        while (prop.properties.Count <= valueNR) {
            prop.properties.Add(0f);
        }
        SavePropertiesToMain(false);
        LoadProperties();
    }

    [ManualHook]
    public void UpdateLight(bool loadedValue) {
        // The lamp shines where the player's settings turn the street lamps on, or always when it is
        // always on.
        bool on = alwaysOn || PlayerManager.Instance.GameSettings.lights_toggle_streetlamps;
        foreach (Light light in brightnessScript.GetComponentsInChildren<Light>(true)) {
            light.enabled = on;
        }
        bridge.ShowFloatValue(valueNR, alwaysOn ? 1f : 0f);
    }
}
