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
    }

    [ManualHook]
    public void LightValueChanged() {
    }

    [ManualHook]
    public override void LoadProperties()
    {
    }

    [ManualHook]
    public override void SavePropertiesToMain(bool breakValidation)
    {
    }

    [ManualHook]
    public override void CreateBlock(BlockProperties prop)
    {
    }

    [ManualHook]
    public void UpdateLight(bool loadedValue) {
    }
}
