using UnityEngine;
using UnityEngine.Events;

//binds a true/false toggle, on or off, based off the node header
public class BlockEdit_GenericToggle : BlockEdit {
    public LEV_InspectorBridge bridge;
    /// <summary>
    /// Binds to inspector row 1 and defaults to on.
    /// </summary>
    [Header("Generic Toggle")] public int NUMBER_GenericToggle = 1;
    public bool genericToggle = true;
    public UnityAction ACTION_boosterValueChanged;

    /// <summary>
    /// Lets other components react to the toggle without this class knowing about them.
    /// </summary>
    public UnityEvent Event_GenericUpdate;

    /// <summary>
    /// For listeners that follow the toggle's state.
    /// </summary>
    public UnityEvent ChangeWasToggled = new UnityEvent();

    public bool isOn => genericToggle;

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
