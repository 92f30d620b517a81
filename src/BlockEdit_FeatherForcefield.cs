using UnityEngine;
using UnityEngine.Events;

//This script is attached to a booster in the editor, it allows you to tell the default booster 
//important information, and it conveys infomation to the default booster
//from a UI perspective

//When you click a button or move a slider, it will grab the new values from the Lev_central
//then put them in the proper variables, then it will change the booster accordingly
//it also saves them to the blockproperties object in the main booster object, which actually persists (just for this boost object)
public class BlockEdit_FeatherForcefield : BlockEdit
{
    public FeatherForcefield featherScript;
    public LEV_InspectorBridge bridge;
    /// <summary>
    /// The numbers pick rows 2, 4 and 5 for height, velocity and damping.
    /// </summary>
    public int heightValueNR = 2;
    public int velocityValueNR = 4;
    public int dampingValueNR = 5;
    public float height;
    public float featherVelocity;
    public float featherDamping;

    /// <summary>
    /// Fires when any of the three force field values changes.
    /// </summary>
    public UnityAction ACTION_boosterValueChanged;

    [ManualHook]
    public void Awake()
    {
        ACTION_boosterValueChanged = BoosterValueChanged;
        bridge.GetValueChanged(heightValueNR).AddListener(ACTION_boosterValueChanged);
        bridge.GetValueChanged(velocityValueNR).AddListener(ACTION_boosterValueChanged);
        bridge.GetValueChanged(dampingValueNR).AddListener(ACTION_boosterValueChanged);
    }

    [ManualHook]
    public void BoosterValueChanged() {
        height = bridge.GetFloatValue(heightValueNR);
        featherVelocity = bridge.GetFloatValue(velocityValueNR);
        featherDamping = bridge.GetFloatValue(dampingValueNR);
        SavePropertiesToMain(true);
        UpdateBooster(false);
    }

    [ManualHook]
    public override void LoadProperties() {
        height = properties2.properties[heightValueNR];
        featherVelocity = properties2.properties[velocityValueNR];
        featherDamping = properties2.properties[dampingValueNR];
        UpdateBooster(true);
    }

    [ManualHook]
    public override void SavePropertiesToMain(bool breakValidation) {
        properties2.properties[heightValueNR] = height;
        properties2.properties[velocityValueNR] = featherVelocity;
        properties2.properties[dampingValueNR] = featherDamping;
    }

    [ManualHook]
    public override void CreateBlock(BlockProperties prop)
    {
        // A new block starts with the field's own values.
        while (prop.properties.Count <= Mathf.Max(heightValueNR, velocityValueNR, dampingValueNR)) {
            prop.properties.Add(0f);
        }
        SavePropertiesToMain(false);
        LoadProperties();
    }

    [ManualHook]
    public void UpdateBooster(bool loadedValue) {
        // The field's block stands as high as its height; it pushes with the velocity and damping.
        featherScript.heighttt = height;
        featherScript.block.localScale = new Vector3(featherScript.block.localScale.x, height, featherScript.block.localScale.z);
        featherScript.velocity = featherVelocity;
        featherScript.damping = featherDamping;
        bridge.ShowFloatValue(heightValueNR, height);
        bridge.ShowFloatValue(velocityValueNR, featherVelocity);
        bridge.ShowFloatValue(dampingValueNR, featherDamping);
    }
}
