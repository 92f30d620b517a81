using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

/// <summary>
/// Template block with two connector hubs, stored under KEY_connectedBlockBase + "1" and + "2".
/// </summary>
public class BlockEdit_v18_C_Template : BlockEdit_v18_Connector_Base
{
    public SLOT_v18_Label labelSlot1;

    [Header("Default Values")]
    public ConnectionVisualizer connectionVisualizerPrefab;
    public ConnectionVisualizer connectionVisualizerPrefab2;

    public int connector1id = 0;
    public int connector2id = 0;

    /// <summary>
    /// Both lists hide the base's lists of the same name; base methods read the other lists.
    /// </summary>
    public List<ConnectionStruct> id_1_ConnectedHubs = new List<ConnectionStruct>();
    public List<ConnectionStruct> id_2_ConnectedHubs = new List<ConnectionStruct>();

    public int label1_slotNumber = 65;

    public string KEY_connectedBlockBase = "";

    public TextMeshPro connectionDebugTest;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
    }
    /// <summary>
    /// Replays stored links for hubs 0 and 1 in order, with each list's hub as origin. Empty UIDs
    /// are reset, "NONE" and missing blocks skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InternalLoadProperties()
    {
        for (int a = 0; a < 2; a++)
        {
            List<ConnectionStruct> connections;

            if (a == 0)
            {
                connections = id_1_ConnectedHubs;
            }
            else
            {
                connections = id_2_ConnectedHubs;
            }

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
                    string str2 = connectionStruct.localConnectorUID.Substring(connectionStruct.localConnectorUID.LastIndexOf('_') + 1);

                    // Extract the BlockUID and the local ConnectorID 
                    string blockUID = str1;
                    // Throws on a non-numeric suffix, which stops the rest of the load.
                    int localConnectorID = int.Parse(str2);

                    // Does the ID actually exist?
                    LEV_Block block = BlockUtils.GetBlockFromUID_New(blockUID, central.blockDatabase);
                    if (block == null) continue;

                    // Get .prop of connector block, then trigger connection link to origin
                    BlockEdit_v18_Connector_Base blockEdit = (BlockEdit_v18_Connector_Base)block.blockProperties.GetBlockEdit();

                    blockEdit.Connect(localConnectorHubs[a], localConnectorID, true);
                }
            }

            if (a == 0)
            {
                id_1_ConnectedHubs = connections;
            }
            else
            {
                id_2_ConnectedHubs = connections;
            }
        }
    }

    /// <summary>
    /// Self-links are stripped before both lists are serialized.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SavePropertiesToMain(bool breakValidation)
    {
        DoDefaultSelfHookupCheck();

        // Save the JSON values via indexers by grabbing the block property and saving them to a key stuff
        string C1 = JsonConvert.SerializeObject(id_1_ConnectedHubs);
        string C2 = JsonConvert.SerializeObject(id_2_ConnectedHubs);

        // Keys are base + "1" and base + "2", matching LoadProperties.
        properties.SetValue(KEY_connectedBlockBase + 1, C1); // Save to each value, based on each setting (Connectionbase)
        properties.SetValue(KEY_connectedBlockBase + 2, C2); // Save to each value, based on each setting (Connectionbase)

        base.SavePropertiesToMain(breakValidation);
    }

    /// <summary>
    /// Fills only one list per call: list 1 if empty, else list 2 if empty. Only indices 0 and 1
    /// are valid; others throw.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override List<ConnectionStruct> GetSpecificLocalConnHubList(int i)
    {
        // make empty structs if we have no connections
        if (id_1_ConnectedHubs.Count == 0)
        {
            id_1_ConnectedHubs.Add(new ConnectionStruct());
        }
        else if (id_2_ConnectedHubs.Count == 0)
        {
            // specifically for adding connectors
            id_2_ConnectedHubs.Add(new ConnectionStruct());
        }

        // shortcut to get connector hub (based on whichever connection has already been created)
        if (i == 0) return id_1_ConnectedHubs;
        if (i == 1) return id_2_ConnectedHubs;

        throw new Exception("If youre seeing this, LEV is fucked. Call en an ambulance homie");
    }

    /// <summary>
    /// Only draws once the block is placed; the origin hub's renderer is hidden because the line
    /// now marks it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Connect(ConnectorHub_Base origin, int localDestinationConnectorID, bool isDrawingLeader)
    {
        if (allConnectionVisualizers == null) allConnectionVisualizers = new List<ConnectionVisualizer>();


        // when we are going from _target to _origin, then we know that origin will call the shots
        // IF LOCAL ID IS FOR CONNECTOR THEN THEN ITS DRAWING
        // IF DRAWING THEN IS LEADER, COPY TO THE HEADER
        // IF NOT DRAWING, THEN IS FOLLOWER
        // FOLLOWER CAN ONLY HAVE 1 FOLLOW GUIDE PER BLOCK PUSH. 

        // Wire the connector together, do not do this on the editor preview mesh though
        if (blockHasBeenPlaced)
        {
            DrawAllConnectionVisualizers(origin, new ConnectionStruct());

            origin.connectorRenderer.enabled = false;
        }
    }

    /// <summary>
    /// The line always starts at hub 0, even for links stored on hub 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void DrawAllConnectionVisualizers(ConnectorHub_Base originHub, ConnectionStruct connectionStruct)
    {
        // Dont set start position until awake

        ConnectionVisualizer line = Instantiate(connectionVisualizerPrefab);

        // Free logic for all of this
        allConnectionVisualizers.Add(line);
        line.origin = localConnectorHubs[0];
        line.target = originHub;

        // Add as chhild of this object
        line.transform.SetParent(transform);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateThisBlockEdit(bool updateSlots, bool breakValidation)
    {
        if (updateSlots) UpdateSlots("UpdateThisBlockEdit");
        SavePropertiesToMain(breakValidation);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void CreateGUI(int currentPage, List<RectTransform> slots, LEV_SlotPrefabHolder slotPrefabs) // This should really be the first thing to be called when a block is placed. It will override everything else.
    {
        if (blockHasBeenPlaced) ReleaseFocusBeforeDelete();

        this.currentPage = 1;
        this.slots = slots;
        UpdateSlots("here");
        SavePropertiesToMain(true);

        if (blockHasBeenPlaced == false)
        {
            InitializeDraggable(central);
        }

        if (central.debugMode) Debug.Log("You should only see this if theres some miraculous hiccup");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateSlots(string source) // Updates the GUI slots to display relevant information
    {    
    }

    /// <summary>
    /// When an origin and target with different, specified connection types are found, both block
    /// edits are destroyed and the scan stops.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void CheckConnectorTypeFilters()
    {
        // Right when we try to initialize until one connection hub is connected, we will
        // have our connection type locked determining which connectors to use

        if (id_1_ConnectedHubs != null && allConnectionVisualizers.Count > 0)
        {
            for (int i = 0; i < allConnectionVisualizers.Count; i++)
            {
                BlockEdit_v18_Connector_Base blockEditLocalHubOrigin = allConnectionVisualizers[i].origin.GetConnectorBlockEdit();
                BlockEdit_v18_Connector_Base blockEditLocalHubTarget = allConnectionVisualizers[i].target.GetConnectorBlockEdit();

                if (blockEditLocalHubOrigin.connectionType != blockEditLocalHubTarget.connectionType && blockEditLocalHubOrigin.connectionType != ConnectionTypeEnum.NotSpecified && blockEditLocalHubTarget.connectionType != ConnectionTypeEnum.NotSpecified)
                {
                    if (central.debugMode) Debug.Log("(BE CONN) Executing connection disconnect message... (in ever done way possible)");
                    blockEditLocalHubOrigin.DestroyBlockEdit(central, false);
                    blockEditLocalHubTarget.DestroyBlockEdit(central, false);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Replaces the base Awake, so the block ID 351 Floater setup does not run for templates.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Awake()
    {
        CheckConnectorTypeFilters();
    }

    /// <summary>
    /// The key base must be set before loading, or both lists are read from the wrong keys.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void CreateBlock(BlockProperties props)
    {
        KEY_connectedBlockBase = props.GetMainKeyBase();
        LoadProperties();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LoadProperties()
    {
        // A missing or empty stored list becomes one empty entry, so both hubs always have a slot.
        if (properties == null) return;

        id_1_ConnectedHubs = JsonConvert.DeserializeObject<List<ConnectionStruct>>((string)properties.GetValue(KEY_connectedBlockBase + 1));
        id_2_ConnectedHubs = JsonConvert.DeserializeObject<List<ConnectionStruct>>((string)properties.GetValue(KEY_connectedBlockBase + 2));

        if (id_1_ConnectedHubs == null || id_1_ConnectedHubs.Count == 0) id_1_ConnectedHubs = new List<ConnectionStruct>() { new ConnectionStruct() };
        if (id_2_ConnectedHubs == null || id_2_ConnectedHubs.Count == 0) id_2_ConnectedHubs = new List<ConnectionStruct>() { new ConnectionStruct() };

        InternalLoadProperties();
        UpdateThisBlockEdit(false, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void GetUpdateFromSlot(int slotNumber) // Really only used for the block background.
    {
    }
}
