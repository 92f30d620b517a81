using UnityEngine;
using UnityEngine.Events;

//This script is attached to a booster in the editor, it allows you to tell the default booster 
//important information, and it conveys infomation to the default booster
//from a UI perspective

//When you click a button or move a slider, it will grab the new values from the Lev_central
//then put them in the proper variables, then it will change the booster accordingly
//it also saves them to the blockproperties object in the main booster object, which actually persists (just for this boost object)
public class BlockEdit_Booster : BlockEdit
{
    public Booster boostScript;
    /// <summary>
    /// These numbers pick which inspector rows the booster values bind to: 1 for velocity, 2 for
    /// acceleration, 3 and 4 for the physics toggles.
    /// </summary>
    public int boosterValueNR = 1;
    public LEV_InspectorBridge bridge;
    public int boosterAccelerationNR = 2;
    public float maxVelocity;
    public float acceleration;

    [Header("Physics Affection")]
    public int NUMBER_AffectZeepkists = 3;
    public bool affectZeepkists = true;
    public int NUMBER_AffectObjects = 4;
    public bool affectObjects = false;

    /// <summary>
    /// Kept as a field so the same delegate instance can be removed when the listeners are removed.
    /// </summary>
    public UnityAction ACTION_boosterValueChanged;

    [ManualHook]
    public void Awake() {
        ACTION_boosterValueChanged = BoosterValueChanged;
        bridge.GetValueChanged(boosterValueNR).AddListener(ACTION_boosterValueChanged);
        bridge.GetValueChanged(boosterAccelerationNR).AddListener(ACTION_boosterValueChanged);
        bridge.GetValueChanged(NUMBER_AffectZeepkists).AddListener(ACTION_boosterValueChanged);
        bridge.GetValueChanged(NUMBER_AffectObjects).AddListener(ACTION_boosterValueChanged);
    }


    [ManualHook]
    public void BoosterValueChanged() {
        maxVelocity = bridge.GetFloatValue(boosterValueNR);
        acceleration = bridge.GetFloatValue(boosterAccelerationNR);
        affectZeepkists = bridge.GetFloatValue(NUMBER_AffectZeepkists) == 1f;
        affectObjects = bridge.GetFloatValue(NUMBER_AffectObjects) == 1f;
        SavePropertiesToMain(true);
        UpdateBooster(false);
    }

    [ManualHook]
    public override void LoadProperties() {
        maxVelocity = properties2.properties[boosterValueNR];
        acceleration = properties2.properties[boosterAccelerationNR];
        affectZeepkists = properties2.properties[NUMBER_AffectZeepkists] == 1f;
        affectObjects = properties2.properties[NUMBER_AffectObjects] == 1f;
        UpdateBooster(true);
    }

    [ManualHook]
    public override void SavePropertiesToMain(bool breakValidation) {
        properties2.properties[boosterValueNR] = maxVelocity;
        properties2.properties[boosterAccelerationNR] = acceleration;
        properties2.properties[NUMBER_AffectZeepkists] = affectZeepkists ? 1f : 0f;
        properties2.properties[NUMBER_AffectObjects] = affectObjects ? 1f : 0f;
    }

    [ManualHook]
    public override void CreateBlock(BlockProperties prop)
    {
        // A new block starts with the booster's own values.
        while (prop.properties.Count <= Mathf.Max(boosterValueNR, boosterAccelerationNR, NUMBER_AffectZeepkists, NUMBER_AffectObjects)) {
            prop.properties.Add(0f);
        }
        SavePropertiesToMain(false);
        LoadProperties();
    }

    [ManualHook]
    public void UpdateBooster(bool loadedValue) {
        boostScript.maxVelocity = maxVelocity;
        boostScript.acceleration = acceleration;
        boostScript.affectZeepkists = affectZeepkists;
        boostScript.affectObjects = affectObjects;
        bridge.ShowFloatValue(boosterValueNR, maxVelocity);
        bridge.ShowFloatValue(boosterAccelerationNR, acceleration);
        bridge.ShowFloatValue(NUMBER_AffectZeepkists, affectZeepkists ? 1f : 0f);
        bridge.ShowFloatValue(NUMBER_AffectObjects, affectObjects ? 1f : 0f);
    }
}
