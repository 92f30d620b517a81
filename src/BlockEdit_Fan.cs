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
