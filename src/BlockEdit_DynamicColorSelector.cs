using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

//This script is attached to a Dynamic Color selector in the editor, it allows you to tell the default tree
//important information, and it conveys infomation to the default tree
//from a UI perspective

//When you click a button or move a slider, it will grab the new values from the Lev_central
//then put them in the proper variables, then it will change the tree accordingly
//it also saves them to the blockproperties object in the main selector object, which actually persists (just for this selector)
public class BlockEdit_DynamicColorSelector : BlockEdit
{
    public LEV_InspectorBridge bridge;

    /// <summary>
    /// The numbers pick rows 7, 8 and 9 for color, monorail speed and waiting for the start.
    /// </summary>
    [Header("Color")] public int number_ObjectColor = 7;
    public int objectColor = 0;

    /// <summary>
    /// Speed runs from roughly 0 to 500.
    /// </summary>
    public int number_monorailSpeed = 8; //approx 0-500 ore
    public float monorailSpeed = 100;

    public int number_monorailWait = 9;
    public bool monorailWaitForStart = false;

    [Header("Objects")] public List<GameObject> editorObjects;

    public List<Rigidbody> playerObjects;
    public List<GameObject> alwaysDisableEditor;

    //Tracked game objects, for when dynamic objects are added and removed
    public List<Rigidbody> newGameObjects;

    /// <summary>
    /// Release is deferred to the next physics step.
    /// </summary>
    public bool releaseNextFixedFrame;

    public bool monorailsSpawned;

    /// <summary>
    /// Guards against restarting more than once, with the ticker counting time spent waiting for
    /// the start.
    /// </summary>
    public bool debounce = false;
    public float waitForStartTicker;
    public Monorail_Machinist currentMachinist;

    public UnityAction ACTION_boosterValueChanged;

    public UnityAction ACTION_monorailSpeedChanged;
    public UnityAction ACTION_monorailWaitForStartChanged;

    [ManualHook]
    public void Awake()
    {
        ACTION_boosterValueChanged = ColorValueChanged;
        ACTION_monorailSpeedChanged = ColorValueChanged;
        ACTION_monorailWaitForStartChanged = ColorValueChanged;
        bridge.GetValueChanged(number_ObjectColor).AddListener(ACTION_boosterValueChanged);
        bridge.GetValueChanged(number_monorailSpeed).AddListener(ACTION_monorailSpeedChanged);
        bridge.GetValueChanged(number_monorailWait).AddListener(ACTION_monorailWaitForStartChanged);
    }

    [ManualHook]
    public void ColorValueChanged() {
        objectColor = Mathf.RoundToInt(bridge.GetFloatValue(number_ObjectColor));
        monorailSpeed = bridge.GetFloatValue(number_monorailSpeed);
        monorailWaitForStart = bridge.GetFloatValue(number_monorailWait) == 1f;
        SavePropertiesToMain(true);
        UpdateObject(false);
    }

    [ManualHook]
    public override void LoadProperties() {
        objectColor = Mathf.RoundToInt(properties2.properties[number_ObjectColor]);
        monorailSpeed = properties2.properties[number_monorailSpeed];
        monorailWaitForStart = properties2.properties[number_monorailWait] == 1f;
        UpdateObject(true);
    }

    [ManualHook]
    public void FixColorRange() {
        // A colour the block has no object for falls back to the first.
        if (objectColor < 0 || objectColor >= editorObjects.Count) {
            objectColor = 0;
        }
    }

    [ManualHook]
    public override void SavePropertiesToMain(bool breakValidation) {
        properties2.properties[number_ObjectColor] = objectColor;
        properties2.properties[number_monorailSpeed] = monorailSpeed;
        properties2.properties[number_monorailWait] = monorailWaitForStart ? 1f : 0f;
    }

    [ManualHook]
    public override void CreateBlock(BlockProperties prop)
    {
        // A new block starts with the selector's own values.
        while (prop.properties.Count <= Mathf.Max(number_ObjectColor, number_monorailSpeed, number_monorailWait)) {
            prop.properties.Add(0f);
        }
        SavePropertiesToMain(false);
        LoadProperties();
    }

    [ManualHook]
    public void Restart() {
    }

    [ManualHook]
    public void FixedUpdate() {
    }

    [ManualHook]
    public void UpdateObject(bool loadedValue) {
        // The editor shows the object of the chosen colour only, and never the objects that are always
        // hidden in it.
        FixColorRange();
        for (int i = 0; i < editorObjects.Count; i++) {
            editorObjects[i].SetActive(i == objectColor);
        }
        foreach (GameObject hidden in alwaysDisableEditor) {
            hidden.SetActive(false);
        }
        bridge.ShowFloatValue(number_ObjectColor, objectColor);
        bridge.ShowFloatValue(number_monorailSpeed, monorailSpeed);
        bridge.ShowFloatValue(number_monorailWait, monorailWaitForStart ? 1f : 0f);
    }
}
