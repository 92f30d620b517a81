/*
 * Base for block editors: GiveProperties hands it a BlockProperties, which subclasses read in
 * LoadProperties and write in SavePropertiesToMain, while the base hooks do nothing.
 */
using UnityEngine;
public class BlockEdit : MonoBehaviour {
    /// <summary>
    /// The block edit whose inspector is open; null when none is.
    /// </summary>
    public static BlockEdit selected;

    /// <summary>
    /// The paint ID of each material slot of a painted renderer.
    /// </summary>
    [System.Serializable]
    public class PaintIndexes {
        public int[] Array = new int[0];
    }

    public LEV_LevelEditorCentral central;
    public BlockProperties properties2;
    /// <summary>
    /// Starts with one entry holding an empty array; GetPaintIDAt reads only this first entry, so a
    /// slot must be below its array's length.
    /// </summary>
    public PaintIndexes[] PaintedMaterialsIndexes = { new PaintIndexes() };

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
        properties2 = _properties;
        // The scene search runs only when no central is set, so one assigned beforehand is kept.
        if (central == null) {
            central = FindObjectOfType<LEV_LevelEditorCentral>();
        }
    }

    [ManualHook]
    public BlockProperties GetBlockPropertiesScript() {
        return properties2;
    }

    [ManualHook]
    public void PropertyBreakLock(string before, string after, string source) {
    }

    public int GetPaintIDAt(int slot) {
        return PaintedMaterialsIndexes[0].Array[slot];
    }

    /// <summary>
    /// The base is not the v18 kind, and GetBlockEditV18 returns null to match.
    /// </summary>
    public virtual bool IsV18() {
        return false;
    }

    public virtual BlockEdit_v18 GetBlockEditV18() {
        return null;
    }

    [ManualHook]
    public bool DoWeHaveLevCentral() {
        return false;
    }
}
