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
    }

    [ManualHook]
    public void BoosterValueChanged() {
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
    public void UpdateBooster(bool loadedValue) {
    }
}
