using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Links connectors of a block to others and switches their colliders for the editor.
/// </summary>
public class ConnectorManager : MonoBehaviour
{
    /// <summary>
    /// Adds the target to the origin's outgoing connections once, redraws the origin and tells the
    /// target; the origin's block keeps the connections under the connector's key.
    /// </summary>
    public void ConnectTwoConnectors(Connector_Base origin, Connector_Base target)
    {
        ConnectionStruct connection = new ConnectionStruct(target.GetBlockUID(), target.GetConnectorID());
        origin.outgoingConnections ??= new List<ConnectionStruct>();
        if (!origin.outgoingConnections.Contains(connection))
        {
            origin.outgoingConnections.Add(connection);
        }
        origin.RedrawConnector();
        target.Connect(origin);
        BlockProperties block = origin.GetBlockProperties();
        block.SetValue(origin.GetJsonKey(block.GetMainKeyBase()), origin.GetOutgoingConnectionJSON());
    }

    public void DisableConnectorCollider(Connector_Base connector)
    {
        connector.connectorCollider.enabled = false;
    }

    public void EnableConnectorCollider(Connector_Base connector)
    {
        connector.connectorCollider.enabled = true;
    }
}
