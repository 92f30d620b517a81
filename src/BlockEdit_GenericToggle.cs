/*
 * Binds one on/off property slot, NUMBER_GenericToggle, to genericToggle. Inspector changes reach
 * BoosterValueChanged, which reads the bridge, saves to the block's properties and refreshes,
 * while LoadProperties reads from the properties instead. Both end in UpdateBooster, which shows
 * the value and raises both events.
 */
using UnityEngine;
using UnityEngine.Events;

//binds a true/false toggle, on or off, based off the node header
public class BlockEdit_GenericToggle : BlockEdit {
    public LEV_InspectorBridge bridge;
    [Header("Generic Toggle")] public int NUMBER_GenericToggle = 1;
    public bool genericToggle = true;
    public UnityAction ACTION_boosterValueChanged;

    public UnityEvent Event_GenericUpdate;

    /// <summary>
    /// For listeners that follow the toggle's state.
    /// </summary>
    public UnityEvent ChangeWasToggled = new UnityEvent();

    public bool isOn => genericToggle;

    [ManualHook]
    public void Awake() {
        ACTION_boosterValueChanged = BoosterValueChanged;
        bridge.GetValueChanged(NUMBER_GenericToggle).AddListener(ACTION_boosterValueChanged);
    }

    [ManualHook]
    public void BoosterValueChanged() {
        // Only exactly 1 counts as on; 0, 0.5 or any other float is off.
        genericToggle = bridge.GetFloatValue(NUMBER_GenericToggle) == 1f;
        SavePropertiesToMain(true);
        UpdateBooster(false);
    }

    [ManualHook]
    public override void LoadProperties() {
        genericToggle = properties2.properties[NUMBER_GenericToggle] == 1f;
        UpdateBooster(true);
    }

    [ManualHook]
    public override void SavePropertiesToMain(bool breakValidation) {
        properties2.properties[NUMBER_GenericToggle] = genericToggle ? 1f : 0f;
    }

    [ManualHook]
    public override void CreateBlock(BlockProperties prop)
    {
        // A new block starts with the toggle as it is set.
        while (prop.properties.Count <= NUMBER_GenericToggle) {
            // Pad with zeros until the slot exists; with the default slot 1 an empty list grows to
            // two entries.
            prop.properties.Add(0f);
        }
        // Save first so the field's value, true by default, goes into the new block, then load to
        // show it and raise the events.
        SavePropertiesToMain(false);
        LoadProperties();
    }

    [ManualHook]
    public void UpdateBooster(bool loadedValue) {
        bridge.ShowFloatValue(NUMBER_GenericToggle, genericToggle ? 1f : 0f);
        Event_GenericUpdate.Invoke();
        ChangeWasToggled.Invoke();
    }
}
