using UnityEngine;
/// <summary>
/// The base inspector panel for an editor block. The subclasses override loading, saving and block
/// creation.
/// </summary>
public class BlockEdit : MonoBehaviour {
    public LEV_LevelEditorCentral central;
    public BlockProperties properties2;

    [ManualHook]
    public virtual void LoadProperties() {
    }

    [ManualHook]
    public virtual void SavePropertiesToMain(bool breakValidation) {
    }

    [ManualHook]
    public virtual void KillListeners() {
    }

    [ManualHook]
    public virtual void CreateBlock(BlockProperties props)
    {
    }

    [ManualHook]
    public void GiveProperties(BlockProperties _properties) {
    }

    [ManualHook]
    public BlockProperties GetBlockPropertiesScript() {
        return null;
    }

    [ManualHook]
    public void PropertyBreakLock(string before, string after, string source) {
    }

    [ManualHook]
    public bool DoWeHaveLevCentral() {
        // Always false as written.
        return false;
    }
}
