/*
 * Gives inspector-driven block edits a common base. Short accessors reach the block's properties,
 * the editor, the inspector bridge and its GUI creator. Virtual connector hooks default to a block
 * with no connectors. Subclasses override CreateGUI and GetUpdateFromSlot, which slots call with
 * their slot number when a value changes. RegisterUndoRedo compares the stored internal-state
 * string with internalBefore and saves an undo step only when the string has changed.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class BlockEdit_v18 : BlockEdit
{
    /// <summary>
    /// The internal-state string as of the last undo step that RegisterUndoRedo saved; null or
    /// empty until one is recorded.
    /// </summary>
    public string internalBefore;
    public bool createdGUI;
    public List<string> keysToEdit;
    /// <summary>
    /// Set when the defaults were written as an undo breaklock; the next slot update only clears it.
    /// </summary>
    public bool defaultsBreaklocked;

    public BlockProperties localBlockProperties => properties2;
    public LEV_LevelEditorCentral levelEditor => central;
    /// <summary>
    /// Read through localBlockProperties on every access, so bridge and inspectorGUICreator follow
    /// whatever properties the block holds at that moment.
    /// </summary>
    public LEV_InspectorBridge bridge => localBlockProperties.bridge;
    public LEV_InspectorGUICreator inspectorGUICreator => bridge.inspectorGUICreator;



    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool IsV18()
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void RunConnectionSetupLogicAfterLoadingLevel()
    {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool HasConnectors()
    {
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual List<Connector_Base> GetConnectors()
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override BlockEdit_v18 GetBlockEditV18()
    {
        return this;
    }

    public virtual BlockEdit_v18_Connector_Base GetBlockEditV18ConnectionBase()
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PropertyDictionariesJSON GetCustomBlockProperties()
    {
        return localBlockProperties.modIOPropertyData;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void CreateGUI(int currentPage, List<RectTransform> slots, LEV_SlotPrefabHolder slotPrefabs)
    {
        createdGUI = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void GetUpdateFromSlot(int whichSlot)
    {
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterUndoRedo()
    {
        // Saves when the state goes from empty to non-empty, or from non-empty to any other value.
        // For example, before "a" and now "b" saves; before "a" and now "" also saves; before ""
        // and now "" does not.
        if (
            (string.IsNullOrEmpty(internalBefore) && !string.IsNullOrEmpty(localBlockProperties.modIOPropertyData.stringValues["custom_BlockPlugin_internalState"])) 
            ||
            (!string.IsNullOrEmpty(internalBefore) && internalBefore != localBlockProperties.modIOPropertyData.stringValues["custom_BlockPlugin_internalState"])
            )
        {
            string after = localBlockProperties.modIOPropertyData.stringValues["custom_BlockPlugin_internalState"];
            levelEditor.SaveUndoState("Change block internal property");
            // Moving internalBefore forward after saving keeps a second call with the same state
            // from saving the same change again.
            internalBefore = after;
        }
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ManualUndoRedoBreaklock(string source)
    {
        // source is not read, so both overloads save the same "Manual undo/redo breaklock" state.
        ManualUndoRedoBreaklock();
    }
    
    
    public void ManualUndoRedoBreaklock()
    {
        levelEditor.SaveUndoState("Manual undo/redo breaklock");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string Localize(string input)
    {
        return l2LocalizationDelegater.Localize(input, LEV_LanguageSwitcher.getL2Language(), LEV_LevelEditorCentral.whiteListedVariablesForL2);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<string> KeyList(params string[] keys)
    {
        // Copies the params array into a new list; called with no keys, it returns an empty list.
        List<string> returnList = new List<string>();

        foreach (string key in keys)
        {
            returnList.Add(key);
        }

        return returnList;
    }
}
