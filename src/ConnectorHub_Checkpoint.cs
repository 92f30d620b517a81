/*
 * A connector hub for checkpoint blocks that finds its block edit by walking up from an assigned
 * component rather than through the owning block properties. Connecting forwards to the origin's
 * block edit, as the base hub does, with a debug log.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using System.Runtime.CompilerServices;

public class ConnectorHub_Checkpoint : ConnectorHub_Base
{
    [Header("Components")]
    public BlockEdit_v18_Connector_Base blockedit;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override BlockEdit_v18_Connector_Base GetConnectorBlockEdit()
    {
        // Four levels up from the assigned component's object; null if no checkpoint edit sits
        // there.
        BlockEdit_v18_C_Checkpoint blockEdit = blockedit.gameObject.transform.parent.parent.parent.parent.GetComponent<BlockEdit_v18_C_Checkpoint>();

        if (blockEdit == null)
        {
            if (central.debugMode) Debug.Log("(CONN HUB) the connection hub fucked up, you can prob ignore this LOL");
        }

        return blockEdit;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Connect(ConnectorHub_Base origin, bool isDrawingLeader)
    {
        if (central.debugMode) Debug.Log("(CONN HUB) Did someone there like just call me? (Checkpoints)");

        BlockEdit_v18_Connector_Base blockedit = origin.GetConnectorBlockEdit();
        blockedit.Connect(origin, localConnectorHubID, isDrawingLeader);
    }
}
