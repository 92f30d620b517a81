using UnityEngine;
using UnityEngine.Events;

//This script is attached to a booster in the editor, it allows you to tell the default booster 
//important information, and it conveys infomation to the default booster
//from a UI perspective

//When you click a button or move a slider, it will grab the new values from the Lev_central
//then put them in the proper variables, then it will change the booster accordingly
//it also saves them to the blockproperties object in the main booster object, which actually persists (just for this boost object)
public class BlockEdit_CycleOffset : BlockEdit {
    /// <summary>
    /// The number picks the inspector row that carries the cycle offset.
    /// </summary>
    public int cycleValueNR = 1;
    public LEV_InspectorBridge bridge;
    public float cycleOffset;

    /// <summary>
    /// Named like the booster action, but here it fires on cycle offset changes.
    /// </summary>
    public UnityAction ACTION_boosterValueChanged;

    [ManualHook]
    public void Awake()
    {
        ACTION_boosterValueChanged = BoosterValueChanged;
        bridge.GetValueChanged(cycleValueNR).AddListener(ACTION_boosterValueChanged);
    }

    [ManualHook]
    public void BoosterValueChanged() {
        cycleOffset = bridge.GetFloatValue(cycleValueNR);
        SavePropertiesToMain(true);
        UpdateBooster(false);
    }

    [ManualHook]
    public override void LoadProperties() {
        cycleOffset = properties2.properties[cycleValueNR];
        UpdateBooster(true);
    }

    [ManualHook]
    public override void SavePropertiesToMain(bool breakValidation) {
        properties2.properties[cycleValueNR] = cycleOffset;
    }

    [ManualHook]
    public override void CreateBlock(BlockProperties prop)
    {
        // A new block starts with its own offset.
        while (prop.properties.Count <= cycleValueNR) {
            prop.properties.Add(0f);
        }
        SavePropertiesToMain(false);
        LoadProperties();
    }

    [ManualHook]
    public void UpdateBooster(bool loadedValue) {
        bridge.ShowFloatValue(cycleValueNR, cycleOffset);
    }
}
