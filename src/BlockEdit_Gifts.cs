using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class BlockEdit_Gifts : BlockEdit
{
    [Header("Components")] public LEV_InspectorBridge bridge;
    public CosmeticGiftManager giftScript;
    public MeshRenderer editorThing;
    public List<Material> editorMaterials;

    /// <summary>
    /// Gift type is bound to row 2 and gift index to row 1, the reverse of the order in which they
    /// are declared.
    /// </summary>
    [Header("Numbers")] public int NUMBER_giftType = 2;
    public int NUMBER_giftIndex = 1;
    [Header("Actual Values")] public int giftType;
    public int giftIndex;

    public UnityAction ACTION_boosterValueChanged;

    [ManualHook]
    public void Awake() {
    }

    [ManualHook]
    public void BoosterValueChanged() {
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
    public void UpdateBooster(bool loadedValue)
    {
    }

    [ManualHook]
    public void UpdateEditorThing() {
    }
}
