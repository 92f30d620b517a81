/*
 * Edits a gift block's type and index, kept in two property slots, and copies them into the
 * CosmeticGiftManager. Inspector changes go through BoosterValueChanged, which reads and rounds
 * both bridge floats, saves them and refreshes, while LoadProperties rounds the stored values
 * instead. UpdateBooster then shows both values, labels the type with its GiftsManager.GiftType
 * name, and swaps the editor marker's material.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class BlockEdit_Gifts : BlockEdit
{
    [Header("Components")] public LEV_InspectorBridge bridge;
    public CosmeticGiftManager giftScript;
    public MeshRenderer editorThing;
    public List<Material> editorMaterials;

    [Header("Numbers")] public int NUMBER_giftType = 2;
    public int NUMBER_giftIndex = 1;
    [Header("Actual Values")] public int giftType;
    public int giftIndex;

    public UnityAction ACTION_boosterValueChanged;

    [ManualHook]
    public void Awake() {
        ACTION_boosterValueChanged = BoosterValueChanged;
        bridge.GetValueChanged(NUMBER_giftType).AddListener(ACTION_boosterValueChanged);
        bridge.GetValueChanged(NUMBER_giftIndex).AddListener(ACTION_boosterValueChanged);
    }

    [ManualHook]
    public void BoosterValueChanged() {
        // The bridge carries floats, so the values are rounded to whole numbers, 2.6 becoming 3.
        giftType = Mathf.RoundToInt(bridge.GetFloatValue(NUMBER_giftType));
        giftIndex = Mathf.RoundToInt(bridge.GetFloatValue(NUMBER_giftIndex));
        SavePropertiesToMain(true);
        UpdateBooster(false);
    }

    [ManualHook]
    public override void LoadProperties()
    {
        giftType = Mathf.RoundToInt(properties2.properties[NUMBER_giftType]);
        giftIndex = Mathf.RoundToInt(properties2.properties[NUMBER_giftIndex]);
        UpdateBooster(true);
    }

    [ManualHook]
    public override void SavePropertiesToMain(bool breakValidation)
    {
        properties2.properties[NUMBER_giftType] = giftType;
        properties2.properties[NUMBER_giftIndex] = giftIndex;
    }

    [ManualHook]
    public override void CreateBlock(BlockProperties prop)
    {
        // A new block starts with the gift it is set to.
        while (prop.properties.Count <= Mathf.Max(NUMBER_giftType, NUMBER_giftIndex)) {
            // With the default slots 2 and 1 an empty list is padded to three entries.
            prop.properties.Add(0f);
        }
        SavePropertiesToMain(false);
        LoadProperties();
    }

    [ManualHook]
    public void UpdateBooster(bool loadedValue)
    {
        // The gift block hands out the gift of its type and index; the type shows by its name and
        // by the editor's marker.
        giftScript.giftType = giftType;
        giftScript.giftIndex = giftIndex;
        bridge.ShowFloatValue(NUMBER_giftIndex, giftIndex);
        // The type is set rather than shown and given its enum name as override text, and then the
        // bridge's external update is invoked for that slot.
        bridge.SetFloatValue(NUMBER_giftType, giftType);
        bridge.SetStringOverrideValue(NUMBER_giftType, ((GiftsManager.GiftType)giftType).ToString());
        bridge.InvokeExternalBridgeUpdate(NUMBER_giftType, true);
        UpdateEditorThing();
    }

    [ManualHook]
    public void UpdateEditorThing() {
        // The type indexes the material list directly, so type 3 needs at least four materials.
        editorThing.sharedMaterial = editorMaterials[giftType];
    }
}
