using System;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

/// <summary>
/// Serialised with the short JSON names "t" and "c"; renaming these breaks saved connection data.
/// </summary>
[Serializable]
public struct ConnectionStruct
{
    [JsonProperty("t")]
    public string targetUID;

    [JsonProperty("c")]
    public int connectorID;

    /// <summary>
    /// The hub this connection starts from: block UID, an underscore and the hub ID; "NONE" for none.
    /// </summary>
    public string localConnectorUID;

    public bool connectedToAnotherConnector;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ConnectionStruct(string _targetUID, int _connectorID)
    {
        targetUID = _targetUID;
        connectorID = _connectorID;
        localConnectorUID = null;
        connectedToAnotherConnector = false;
    }
}
