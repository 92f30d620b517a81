using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

/// <summary>
/// Checkpoint block with a single connector hub whose links are stored as JSON under
/// KEY_connectedBlockBase + "1".
/// </summary>
public class BlockEdit_v18_C_Checkpoint : BlockEdit_v18_Connector_Base
{
    [Header("Default Values")]
    public ConnectionVisualizer cvPrefab_Checkpoint;

    public int connector1id = 0;
    /// <summary>
    /// Hides the base's list of the same name, so base methods that read id_1_ConnectedHubs see a
    /// different list from this class.
    /// </summary>
    public List<ConnectionStruct> id_1_ConnectedHubs = new List<ConnectionStruct>();

    public List<BlockTriggerFinishOrCheckpoint> thisBlocksTriggerCheckpoints = new List<BlockTriggerFinishOrCheckpoint>();

    public string KEY_connectedBlockBase = "";

    /// <summary>
    /// Forwards a simulated trigger to every checkpoint trigger on this block; a null list does
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FakeTriggerAllCheckpointTriggersOnThisBlock(int otherInstanceID, ReadyToReset readyToReset)
    {
        if (thisBlocksTriggerCheckpoints == null) return;

        foreach (var end in thisBlocksTriggerCheckpoints)
        {
            end.FakeTriggered(otherInstanceID, readyToReset);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
    }
    
    /// <summary>
    /// Replays stored links after loading, calling Connect on each linked block with hub 0 as
    /// origin. Empty UIDs are reset, "NONE" and missing blocks skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InternalLoadProperties()
    {
        List<ConnectionStruct> connections = id_1_ConnectedHubs;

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
                // Throws on a non-numeric suffix, which aborts the rest of the load.
                int localConnectorID = int.Parse(str2);

                // Does the ID actually exist?
                LEV_Block block = BlockUtils.GetBlockFromUID_New(blockUID, central.blockDatabase);

                if (block == null) continue;

                // Get .prop of connector block, then trigger connection link to origin
                BlockEdit_v18_Connector_Base blockEdit = (BlockEdit_v18_Connector_Base)block.blockProperties.GetBlockEdit();

                blockEdit.Connect(localConnectorHubs[0], localConnectorID, true);
            }
        }

        id_1_ConnectedHubs = connections;
    }

    /// <summary>
    /// Self-links are stripped before serializing, so they are never saved.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SavePropertiesToMain(bool breakValidation)
    {
        DoDefaultSelfHookupCheck();

        // Save the JSON values via indexers by grabbing the block property and saving them to a key stuff
        string C1 = JsonConvert.SerializeObject(id_1_ConnectedHubs);

        // Key is base + "1", the same key LoadProperties reads.
        properties.SetValue(KEY_connectedBlockBase + 1, C1); // Save to each value, based on each setting (Connectionbase)

        base.SavePropertiesToMain(breakValidation);
    }

    /// <summary>
    /// Always returns the single list whatever index is passed, adding one empty entry when the
    /// list is empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override List<ConnectionStruct> GetSpecificLocalConnHubList(int i)
    {
        // make empty structs if we have no connections
        if (id_1_ConnectedHubs.Count == 0)
        {
            id_1_ConnectedHubs.Add(new ConnectionStruct());
        }

        // shortcut to get connector hub (based on whichever connection has already been created)
        return id_1_ConnectedHubs;
    }

    /// <summary>
    /// Only draws once the block is placed; the preview block never spawns visualizers. The origin
    /// hub's own renderer is hidden because the line now marks it.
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
    /// The line always starts at this block's hub 0 and ends at originHub; its positions are set
    /// later by DrawConnector.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void DrawAllConnectionVisualizers(ConnectorHub_Base originHub, ConnectionStruct connectionStruct)
    {
        // Dont set start position until awake

        ConnectionVisualizer line = Instantiate(cvPrefab_Checkpoint);

        // Free logic for all of this
        allConnectionVisualizers.Add(line);
        line.origin = localConnectorHubs[0];
        line.target = originHub;

        // Add as chhild of this object
        line.transform.SetParent(transform);
        }

    /// <summary>
    /// Forces the player directions to false, true, true, true and marks them overridden, then
    /// saves.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateThisBlockEdit(bool updateSlots, bool breakValidation)
    {
        // Override directions here, and replace them with connectors.
        // Checkpoint blocks have no input trigger!
        LEV_Block block = BlockUtils.GetBlockFromUID_New(properties.GetUID(), central.blockDatabase);
        if (block != null)
        {
            block.directionToPlayer[0] = false;
            block.directionToPlayer[1] = true;
            block.directionToPlayer[2] = true;
            block.directionToPlayer[3] = true;

            block.directionsOverride = true;
        }

        if (updateSlots) UpdateSlots("UpdateThisBlockEdit");
        SavePropertiesToMain(breakValidation);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void CreateGUI(int currentPage, List<RectTransform> slots, LEV_SlotPrefabHolder slotPrefabs) // This should really be the first thing to be called when a block is placed. It will override everything else.
    {
        // A placed block first releases focus before its GUI is rebuilt.
        if (blockHasBeenPlaced) ReleaseFocusBeforeDelete();

        // Always opens on page 1 whatever currentPage is passed.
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
    /// Resolves both ends of each visualizer without acting on them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void CheckConnectorTypeFilters()
    {
        // Reads allConnectionVisualizers.Count without a null check, so a null list throws here.
        if (id_1_ConnectedHubs != null && allConnectionVisualizers.Count > 0)
        {
            for (int i = 0; i < allConnectionVisualizers.Count; i++)
            {
                BlockEdit_v18_Connector_Base blockEditLocalHubOrigin = allConnectionVisualizers[i].origin.GetConnectorBlockEdit();
                BlockEdit_v18_Connector_Base blockEditLocalHubTarget = allConnectionVisualizers[i].target.GetConnectorBlockEdit();
            }
        }
    }

    /// <summary>
    /// Replaces the base Awake, so the block ID 351 Floater setup does not run for checkpoints.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Awake()
    {
        CheckConnectorTypeFilters();
    }

    /// <summary>
    /// The key base must be set before loading, or the JSON is read from the wrong key.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void CreateBlock(BlockProperties props)
    {
        KEY_connectedBlockBase = props.GetMainKeyBase();
        LoadProperties();
    }

    /// <summary>
    /// A missing or empty stored list becomes one empty entry, so hub 0 always has a slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LoadProperties()
    {
        if (properties == null) return;

        // Deserializing a null value yields null, which the next line replaces.
        id_1_ConnectedHubs = JsonConvert.DeserializeObject<List<ConnectionStruct>>((string)properties.GetValue(KEY_connectedBlockBase + 1));

        if (id_1_ConnectedHubs == null || id_1_ConnectedHubs.Count == 0) id_1_ConnectedHubs = new List<ConnectionStruct>() { new ConnectionStruct() };

        InternalLoadProperties();
        UpdateThisBlockEdit(false, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void GetUpdateFromSlot(int slotNumber) // Really only used for the block background.
    {
    }
}
