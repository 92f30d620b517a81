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
    }

    [ManualHook]
    public void LightValueChanged()
    {
    }

    [ManualHook]
    public override void LoadProperties() {
    }

    [ManualHook]
    public override void SavePropertiesToMain(bool breakValidation) {
    }

    [ManualHook]
    public override void CreateBlock(BlockProperties prop)
    {
    }

    [ManualHook]
    public void UpdateLight(bool loadedValue) {
    }
}
