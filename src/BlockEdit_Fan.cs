using UnityEngine;
using UnityEngine.Events;

//This script is attached to a fan in the editor, it allows you to tell the default fan 
//important information, and it conveys infomation to the default fan
//from a UI perspective

//When you click a button or move a slider, it will grab the new values from the Lev_central
//then put them in the proper variables, then it will change the fan accordingly
//it also saves them to the blockproperties object in the main fan object, which actually persists (just for this boost object)
public class BlockEdit_Fan : BlockEdit
{
    public Fan fanScript;
    public LEV_InspectorBridge bridge;

    /// <summary>
    /// The numbers pick rows 1, 2 and 4 for color, trigger range and force; row 3 is not bound
    /// here.
    /// </summary>
    [Header("Color")] public int fanColorNR = 1;
    public int fanColor;

    [Header("TriggerRange")] public int fanRangeNR = 2;
    public float fanRange;

    [Header("Force")] public int fanForceNR = 4;
    public float fanForce;

    public UnityAction ACTION_boosterValueChanged;

    /// <summary>
    /// Range and color each have their own action so that each can be detached on its own.
    /// </summary>
    public UnityAction ACTION_fanRangeChanged;

    public UnityAction ACTION_fanColorChanged;

    [ManualHook]
    public void Awake()
    {
        ACTION_boosterValueChanged = BoosterValueChanged;
        ACTION_fanRangeChanged = BoosterValueChanged;
        ACTION_fanColorChanged = BoosterValueChanged;
        bridge.GetValueChanged(fanColorNR).AddListener(ACTION_fanColorChanged);
        bridge.GetValueChanged(fanRangeNR).AddListener(ACTION_fanRangeChanged);
        bridge.GetValueChanged(fanForceNR).AddListener(ACTION_boosterValueChanged);
    }

    [ManualHook]
    public void BoosterValueChanged() {
        fanColor = Mathf.RoundToInt(bridge.GetFloatValue(fanColorNR));
        fanRange = bridge.GetFloatValue(fanRangeNR);
        fanForce = bridge.GetFloatValue(fanForceNR);
        SavePropertiesToMain(true);
        UpdateBooster(false);
    }

    [ManualHook]
    public override void LoadProperties() {
        fanColor = Mathf.RoundToInt(properties2.properties[fanColorNR]);
        fanRange = properties2.properties[fanRangeNR];
        fanForce = properties2.properties[fanForceNR];
        UpdateBooster(true);
    }

    [ManualHook]
    public override void SavePropertiesToMain(bool breakValidation) {
        properties2.properties[fanColorNR] = fanColor;
        properties2.properties[fanRangeNR] = fanRange;
        properties2.properties[fanForceNR] = fanForce;
    }

    [ManualHook]
    public override void CreateBlock(BlockProperties prop)
    {
        // A new block starts with the fan's own values.
        while (prop.properties.Count <= Mathf.Max(fanColorNR, fanRangeNR, fanForceNR)) {
            prop.properties.Add(0f);
        }
        SavePropertiesToMain(false);
        LoadProperties();
    }

    [ManualHook]
    public void UpdateBooster(bool loadedValue) {
        // The blades take the colour's material; the wind's trigger reaches the range along the fan's
        // direction, with the range markers at its ends; the wind blows up to the force.
        foreach (MeshRenderer fanRenderer in fanScript.fanRenderers) {
            fanRenderer.sharedMaterial = fanScript.fanMaterials[fanColor];
        }
        fanScript.range_float = fanRange;
        Vector3 along = new Vector3(Mathf.Abs(fanScript.localDirection.x), Mathf.Abs(fanScript.localDirection.y), Mathf.Abs(fanScript.localDirection.z));
        BoxCollider trigger = fanScript.triggerCollider;
        trigger.size = Vector3.Scale(trigger.size, Vector3.one - along) + along * fanRange;
        trigger.center = fanScript.localDirection * (fanRange / 2f);
        fanScript.debugRangeShowerBot.localPosition = Vector3.zero;
        fanScript.debugRangeShower.localPosition = fanScript.localDirection * fanRange;
        fanScript.fan_force = fanForce;
        bridge.ShowFloatValue(fanColorNR, fanColor);
        bridge.ShowFloatValue(fanRangeNR, fanRange);
        bridge.ShowFloatValue(fanForceNR, fanForce);
    }
}
