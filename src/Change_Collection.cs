using System.Collections.Generic;

public class Change_Collection
{
    /// <summary>
    /// Values are implicit: block 0, floor 1, skybox 2, selection 3.
    /// </summary>
    public enum ChangeType
    {
        block, floor, skybox, selection
    }

    public ChangeType changeType;
    public string source;
    public List<string> beforeSelectionUIDs; // when undoing reselect these objects
    public List<string> afterSelectionUIDs; // when redoing reselect these objects

    public bool selectionOnly;

    public List<Change_Single> changeList;
}
