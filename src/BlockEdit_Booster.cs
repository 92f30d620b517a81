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
