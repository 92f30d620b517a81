using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using UnityEngine.EventSystems;

/// <summary>
/// Shared base for blocks with connector hubs: UID lookup, duplication remap, visualizer rebuild
/// and self-link removal.
/// </summary>
public class BlockEdit_v18_Connector_Base : BlockEdit_v18
{
    [Header("Components (Assign) (Connector Base)")]
    public List<ConnectionVisualizer> allConnectionVisualizers;
    public List<ConnectorHub_Base> localConnectorHubs;

    [Header("Connections (Connector Base)")]
    public ConnectionTypeEnum connectionType = ConnectionTypeEnum.NotSpecified;
    public List<ConnectionStruct> id_1_ConnectedHubs = new List<ConnectionStruct>();
    public List<ConnectionStruct> id_2_ConnectedHubs = new List<ConnectionStruct>();
    public string KEY_connectedBlockBase = "";
    // False while the block is only the preview that follows the mouse.
    public bool blockHasBeenPlaced;

    [Header("Inspector (Connector Base)")]
    public int currentPage;
    public List<RectTransform> slots;

    public BlockProperties properties => localBlockProperties;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BlockProperties GetBlockProperties() => properties;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetBlockUID() => properties.GetUID();

    /// <summary>
    /// Whether links back into this block are dropped before drawing; on by default.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual bool GetDefaultSelfHookupCheck() => true;

    /// <summary>
    /// Empties one entry of the first hub's list; the list keeps its length.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UnsetSpecificConnectorID(int index)
    {
        id_1_ConnectedHubs[index] = new ConnectionStruct();
    }

    /// <summary>
    /// Reloads the hub's connections from the JSON stored under the key, then redraws them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ManualConnectSpecificConnector(string key, int localConnectorID)
    {
        List<ConnectionStruct> stored = JsonConvert.DeserializeObject<List<ConnectionStruct>>((string)properties.GetValue(key));
        List<ConnectionStruct> connections = GetSpecificLocalConnHubList(localConnectorID);
        connections.Clear();
        if (stored != null)
        {
            connections.AddRange(stored);
        }
        UpdateThisBlockConnectionBase();
    }

    /// <summary>
    /// Removes this block edit; with alsoDestroyBlock the whole block leaves the editor too.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DestroyBlockEdit(LEV_LevelEditorCentral central, bool alsoDestroyBlock)
    {
        if (alsoDestroyBlock && properties != null)
        {
            central.blocks.Remove(properties);
            Destroy(properties.gameObject);
        }
        Destroy(this);
    }

    /// <summary>
    /// Nothing in the inspector keeps the keyboard focus once the block's GUI goes away.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ReleaseFocusBeforeDelete()
    {
        if (EventSystem.current != null)
        {
            EventSystem.current.SetSelectedGameObject(null);
        }
    }

    /// <summary>
    /// The unplaced preview is held by the grab tool, and its connectors can't be clicked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InitializeDraggable(LEV_LevelEditorCentral central)
    {
        DisableAllConnectors();
        central.blockGrab.holding = true;
    }

    /// <summary>
    /// Suffix is added only when the block has more than one hub: a 1-based hub index, or keyIndex
    /// when given. With one hub, "C" stays "C".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetConnectionKey(string keyBase, int localConnectorIndex, int keyIndex = -1)
    {
        string key = keyBase;
        if (localConnectorHubs.Count > 1)
        {
            key += (keyIndex == -1) ? localConnectorIndex + 1 : keyIndex;
        }

        return key;
    }

    /// <summary>
    /// The set starts with this block's own UID, added once per non-null hub, then adds the UIDs of
    /// blocks reached through active connections.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public HashSet<string> GetAllConnectedUIDsOnEntireBlockEdit_ButAlsoYourOwnBlockUID()
    {
        // figure out if the block we are holding is a connector
        HashSet<string> allGroupLocalConnectorUIDS = new HashSet<string>();

        // Go over all connection hubs and export all what they are connected to
        if (localConnectorHubs != null)
        {
            foreach (ConnectorHub_Base connector in localConnectorHubs)
            {
                // Ignore any connectors on the connector list that are null
                if (connector == null) continue;
                allGroupLocalConnectorUIDS.Add(connector.localBlockProperties.GetUID());
            } 
        }

        // Decide where do grab the right connection structs. Because all blocks have different FUCKING KEYS! grr
        BlockEdit_v18_Connector_Base blockedit = this;

        // Go over all connectors and check just the connections that haven't been connected yet
        for (int i = blockedit.id_1_ConnectedHubs.Count - 1; i >= 0; i--)
        {
            ConnectionStruct s = blockedit.id_1_ConnectedHubs[i];

            // Only consider overlap or single-ended connections
            if (!s.connectedToAnotherConnector || s.localConnectorUID == "NONE")
                continue;

            // Extract both blockUID and connectorID
            LEV_Block block = BlockUtils.GetBlockFromUID_New(BlockUtils.GetBlockUIDFromConnectorUID(s.localConnectorUID), central.blockDatabase);

            if (block != null) allGroupLocalConnectorUIDS.Add(block.blockProperties.GetUID());
        }

        return allGroupLocalConnectorUIDS;
    }

    /// <summary>
    /// Throws when hubID is outside localConnectorHubs; a null hub yields an empty set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public HashSet<string> GetAllConnectorUIDsOnSpecificHub(int hubID)
    {
        // figure out if the block we are holding is a connector
        HashSet<string> allGroupLocalConnectorUIDS = new HashSet<string>();

        // Go over all connection hubs and export all what they are connected to
        ConnectorHub_Base connector = localConnectorHubs[hubID];
        
        // Ignore any connectors on the connector list that are null
        if (connector == null) return allGroupLocalConnectorUIDS;
        allGroupLocalConnectorUIDS.Add(connector.localBlockProperties.GetUID());

        // Decide where do grab the right connection structs. Because all blocks have different FUCKING KEYS! grr
        BlockEdit_v18_Connector_Base blockedit = this;
        List<ConnectionStruct> hubConnections = blockedit.GetSpecificLocalConnHubList(hubID);

        // Go over all connectors and check just the connections that haven't been connected yet
        for (int i = hubConnections.Count - 1; i >= 0; i--)
        {
            ConnectionStruct s = hubConnections[i];

            // Only consider overlap or single-ended connections
            if (!s.connectedToAnotherConnector || s.localConnectorUID == "NONE")
                continue;

            // Extract both blockUID and connectorID
            LEV_Block block = BlockUtils.GetBlockFromUID_New(BlockUtils.GetBlockUIDFromConnectorUID(s.localConnectorUID), central.blockDatabase);

            if (block != null) allGroupLocalConnectorUIDS.Add(block.blockProperties.GetUID());
        }

        return allGroupLocalConnectorUIDS;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Awake()
    {
        CheckConnectorTypeFilters();

        // Only the block with ID 351 needs its Floater started with its block UID on awake.
        if (GetBlockProperties().GetBlockID() == 351)
        {
            GetComponent<Floater>().CallOnAwake(GetBlockUID());
        }
    }


    /// <summary>
    /// Remaps connector UIDs after duplication. translationDict maps old connector UIDs to new ones
    /// like "newUID_0". With actuallyDeleteThemAll, each entry is unset and rebuilt from the new
    /// block's side; otherwise it is rewritten in place. Entries not in the dict are dropped only
    /// in delete mode.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TranslateAllConnectionUIDsAfterDuplication(Dictionary<string, string> translationDict, bool actuallyDeleteThemAll)
    {
        // When we are done, recreate all [localbluid_connectorid] and convert them to newbluid_connectorid
        // Clear the connection hub list and refill it up
        for (int i = id_1_ConnectedHubs.Count - 1; i >= 0; i--)
        {
            // Extract the connected UID and connection key
            string connectorUID = id_1_ConnectedHubs[i].localConnectorUID;
            
            if (connectorUID == "NONE") continue;
            
            if (translationDict.ContainsKey(connectorUID))
            {
                if (actuallyDeleteThemAll)
                {
                    // DISCONNECT (TEMP) FROM THIS CONNECTOR
                    string[] splitStr = translationDict[connectorUID].Split('_');

                    KEY_connectedBlockBase = properties.GetMainKeyBase();

                    BlockProperties connectedNewBlockProperties = BlockUtils.GetBlockPropertiesFromUID(splitStr[0], central.blockDatabase);

                    if (connectedNewBlockProperties == null)
                    {
                        Debug.LogError("(BE) We couldnt find any important block and without any exceptions you will never know why! muahaha");
                        continue;
                    }

                    // Throws on a non-numeric hub ID part.
                    int reconnectConnectorID = int.Parse(splitStr[1]);

                    // Key is rebuilt 1-based, e.g. hub 0 gives base + "1", matching the JSON keys
                    // written on save.
                    string swapKey = connectedNewBlockProperties.GetMainKeyBase() + (reconnectConnectorID + 1);

                    // Wipe out the connected data
                    UnsetSpecificConnectorID(i);

                    // Extract the block edit from the group block properties
                    BlockEdit_v18_Connector_Base connectedBlockEdit = (BlockEdit_v18_Connector_Base)connectedNewBlockProperties.GetBlockEdit();

                    // Translate the connection to make it match, by using the connection key. We also use the original block connector ID not the easily confused keyIndex.
                    connectedBlockEdit.ManualConnectSpecificConnector(swapKey, reconnectConnectorID); 
                }
                else
                {
                    // we just need to translate those hubs with the updated UIDs

                    // extract blockUID and connectorID from the dict entry thing idfk how we are doing this lol LMAO!
                    string[] splitStr = translationDict[connectorUID].Split('_');

                    KEY_connectedBlockBase = properties.GetMainKeyBase();

                    BlockProperties connectedNewBlockProperties = BlockUtils.GetBlockPropertiesFromUID(splitStr[0], central.blockDatabase);
                    if (connectedNewBlockProperties == null) continue;
                    int reconnectConnectorID = int.Parse(splitStr[1]);

                    // Stored struct is built with a 1-based suffix, e.g. "_1" for hub 0.
                    id_1_ConnectedHubs[i] = connectedNewBlockProperties.GetConnectionStruct("_" + (reconnectConnectorID + 1));

                }
            }
            else
            {
                // might as well just discard these connections since theres no point in reinserting them
                if (actuallyDeleteThemAll) UnsetSpecificConnectorID(i);
            }
        }
        // Runs even when nothing changed, so every call rewrites the stored JSON.
        SavePropertiesToMain(true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override BlockEdit_v18_Connector_Base GetBlockEditV18ConnectionBase()
    {
        // Convert myself and return the connection base return value
        return this;
    }

    /// <summary>
    /// Guarantees at least one empty entry in the first list, and one in the second once the first
    /// has two entries. Only hubs 0 and 1 exist; any other index throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual List<ConnectionStruct> GetSpecificLocalConnHubList(int i)
    {
        // make empty structs if we have no connections
        if (id_1_ConnectedHubs.Count == 0)
        {
            id_1_ConnectedHubs.Add(new ConnectionStruct());
        }
        else if (id_1_ConnectedHubs.Count == 2 && id_2_ConnectedHubs.Count == 0)
        {
            // specifically for adding connectors
            id_2_ConnectedHubs.Add(new ConnectionStruct());
        }

        // shortcut to get connector hub (based on whichever connection has already been created)
        if (i == 0) return id_1_ConnectedHubs;
        if (i == 1) return id_2_ConnectedHubs;

        throw new Exception("If youre seeing this, LEV is fucked. Call en an ambulance homie");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool HasConnectors() => true; // all block edits that are an extension of connector base should return TRUE here!

    [MethodImpl(MethodImplOptions.NoInlining)]
    public new List<ConnectorHub_Base> GetConnectors() => localConnectorHubs;


    /// <summary>
    /// Subclasses must override; the base always throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Connect(ConnectorHub_Base origin, int localDestinationConnectorID, bool isDrawingLeader)
    {
        throw new Exception("If youre seeing this, LEV is fucked. Call en an ambulance homie");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ForceRedrawConnectionVisualizers()
    {
        UpdateThisBlockConnectionBase();
    }

    /// <summary>
    /// Tears down every visualizer this block owns and recreates one per live connection. Skipped
    /// for the unplaced preview block.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateThisBlockConnectionBase()
    {
        if (blockHasBeenPlaced == false) return;

        // Self-links are cleared before drawing so no line points back into its own block.
        if (GetDefaultSelfHookupCheck()) DoDefaultSelfHookupCheck();

        // Some blocks also override UpdateThisBlockEdit, while they are also
        // spawning in connectionVisualizers.

        if (allConnectionVisualizers != null)
            for (int i = allConnectionVisualizers.Count - 1; i >= 0; i--)
            {
                // Destroy is deferred to frame end, and each destroyed visualizer asks both ends
                // to redraw again.
                Destroy(allConnectionVisualizers[i].gameObject);
            }
        allConnectionVisualizers = new List<ConnectionVisualizer>();
        if (central.debugMode) Debug.Log("(BE CONN) Im still going!!");

        for (int hubID = 0; hubID < localConnectorHubs.Count; hubID++)
        {
            List<ConnectionStruct> connections = GetSpecificLocalConnHubList(hubID);

            for (int i = 0; i < connections.Count; ++i)
            {
                ConnectionStruct connectionStruct = connections[i];

                // make empty string have no connection
                if (connections[i].localConnectorUID == "")
                {
                    connections[i] = new ConnectionStruct();
                    continue;
                }

                // draw all connections, but only connections with values
                if (connectionStruct.localConnectorUID != "NONE")
                {
                    // Get the BlockUID based on split string between last '_'
                    // Get the Connector ID based on last substring

                    // Splite string from last index [_] character
                    string str1 = connectionStruct.localConnectorUID.Substring(0, connectionStruct.localConnectorUID.LastIndexOf('_'));
                    // Splits on the last underscore, so block UIDs containing underscores still
                    // parse; a UID with no underscore makes Substring throw.
                    string str2 = connectionStruct.localConnectorUID.Substring(connectionStruct.localConnectorUID.LastIndexOf('_') + 1);

                    // Extract the BlockUID and the local ConnectorID
                    string blockUID = str1;
                    int localConnectorID = int.Parse(str2);

                    // Does the ID actually exist?
                    LEV_Block block = BlockUtils.GetBlockFromUID_New(blockUID, central.blockDatabase);

                    // Connections to blocks that no longer exist are kept in data but not drawn.
                    if (block == null) continue;

                    // Get .prop of connector block, then trigger connection link to origin
                    BlockEdit_v18_Connector_Base blockEdit = (BlockEdit_v18_Connector_Base)block.blockProperties.GetBlockEdit();

                    // Calls Connect on the other block with isDrawingLeader true, then draws again
                    // here, so each live link is drawn twice.
                    blockEdit.Connect(localConnectorHubs[hubID], localConnectorID, true);

                    DrawAllConnectionVisualizers(localConnectorHubs[hubID], connections[i]);
                }
            }
        }
    }

    /// <summary>
    /// Subclasses must override; the base always throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void DrawAllConnectionVisualizers(ConnectorHub_Base originHub, ConnectionStruct connectionStruct)
    {
        throw new Exception("If youre seeing this, LEV is fucked. Call en an ambulance homie");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void CheckConnectorTypeFilters()
    {
        // Use default logic here, call function for custom things
    }

    // 2021 - 11 - 18 NEWFOUND INSIGHT ON THE EYE OPENING WORLD OF BLOCK DESTRUCTION
    // This script is responsible for informing connection visualizers that their connections
    // are invalid, since this script handles the block destruction process for connector bases.
    // The list they will be watching is localConnectorHubs

    #region Connector Logic
    public void OnEnable()
    {
        foreach (ConnectorHub_Base connector in localConnectorHubs)
        {
            if (connector != null && connector.localBlockProperties != null)
            {
                connector.SetLocalBlockProperties(this.properties);
            }
        }
    }

    public void OnDisable()
    {
    }

    /// <summary>
    /// Fires each hub's destroyed event so visualizers ending on this block can remove themselves.
    /// </summary>
    public void OnDestroy()
    {
        for (int i = 0; i < localConnectorHubs.Count; ++i)
        {
            ConnectorHub_Base connector = localConnectorHubs[i];
            if (connector != null)
            {
                connector.blockDestroyedEvent?.Invoke();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EnableAllConnectors()
    {
        foreach (ConnectorHub_Base connector in localConnectorHubs)
        {
            connector.hideConnection = false;
            connector.connectorRenderer.enabled = true;
            connector.connectorCollider.enabled = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DisableAllConnectors()
    {
        // hideConnection is reset to false even while renderers and colliders are turned off.
        foreach (ConnectorHub_Base connector in localConnectorHubs)
        {
            connector.hideConnection = false;
            connector.connectorRenderer.enabled = false;
            connector.connectorCollider.enabled = false;
        }
    }
    #endregion

    /// <summary>
    /// Returns whether any entry was cleared; cleared slots become default structs so list lengths
    /// stay unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool DoDefaultSelfHookupCheck()
    {
        // Drop every connection that points back at this very block
        if (properties == null || localConnectorHubs == null) return false;

        bool removedAny = false;
        string ownBlockUID = properties.GetUID();

        for (int hubID = 0; hubID < localConnectorHubs.Count; hubID++)
        {
            List<ConnectionStruct> connections = GetSpecificLocalConnHubList(hubID);

            // Backwards walk keeps indices valid while entries are replaced.
            for (int i = connections.Count - 1; i >= 0; i--)
            {
                string connectorUID = connections[i].localConnectorUID;

                if (string.IsNullOrEmpty(connectorUID) || connectorUID == "NONE") continue;

                if (BlockUtils.GetBlockUIDFromConnectorUID(connectorUID) == ownBlockUID)
                {
                    connections[i] = new ConnectionStruct();
                    removedAny = true;
                }
            }
        }

        return removedAny;
    }
}
