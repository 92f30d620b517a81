using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The editor's undo history of selection changes. Changes gather in the current cluster until a
/// new cluster is started; while stabilizer mode is on, clusters stay open.
/// </summary>
public class LEV_UndoSystem : MonoBehaviour
{
    public List<Change_Collection> undoList = new List<Change_Collection>();

    public Change_Collection currentCluster;

    public bool stabilizerMode;

    public void SetStabilizerMode(bool on)
    {
        stabilizerMode = on;
    }

    /// <summary>
    /// Records a selection change in the current cluster. keepPast keeps the cluster's earlier
    /// before-selection, and a "lock" change closes the cluster at once.
    /// </summary>
    public void ChangeType_wasSelection(string changeName, List<string> beforeUIDs, List<string> afterUIDs, string source, bool recordAfter = true, bool keepPast = false)
    {
        if (currentCluster == null)
        {
            currentCluster = new Change_Collection
            {
                changeType = Change_Collection.ChangeType.selection,
                selectionOnly = true,
                beforeSelectionUIDs = new List<string>(beforeUIDs),
                afterSelectionUIDs = new List<string>(beforeUIDs),
                changeList = new List<Change_Single>()
            };
        }
        else if (!keepPast)
        {
            currentCluster.beforeSelectionUIDs = new List<string>(beforeUIDs);
        }
        if (recordAfter)
        {
            currentCluster.afterSelectionUIDs = new List<string>(afterUIDs);
        }
        currentCluster.source = source;
        if (changeName == "lock")
        {
            StartNewChangeCluster();
        }
    }

    public void StartNewChangeCluster()
    {
        if (stabilizerMode || currentCluster == null)
        {
            return;
        }
        undoList.Add(currentCluster);
        currentCluster = null;
    }
}
