/*
 * A connection point on a placed block: it knows its hub index and owning block properties, and
 * reaches the block edit through them. It builds the JSON key and connector UID that the block
 * edits store and parse, and forwards connect requests to the origin block's edit. Connection
 * visualizers listen to blockDestroyedEvent, which the owning block edit raises when it is
 * destroyed. The editor central is looked up lazily by object name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using System.Runtime.CompilerServices;

public class ConnectorHub_Base : MonoBehaviour
{
    /// <summary>
    /// Backing store for the central property; the flag records whether it has been assigned.
    /// </summary>
    public LEV_LevelEditorCentral internalCentral;
    public bool internalCentralExists = false;

    [Header("Base Properties")]
    [SerializeField] public int localConnectorHubID; // this IS serialized as of 3.37!
    [SerializeField, HideInInspector] public BlockProperties localBlockProperties; // this IS serialized as of 3.37!
    
    public ConnectionTypeEnum connectionType = ConnectionTypeEnum.NotSpecified;
    public Material regularMaterial;
    public LEV_SingleGizmo singleGizmo;
    public bool hideConnection;

    [Header("Components")]
    public Collider connectorCollider;
    public MeshRenderer connectorRenderer;

    [Header("Events (dont assign)")]
    public UnityEvent redrawConnectionVisualizer;
    public UnityEvent blockDestroyedEvent;

    /// <summary>
    /// Reads the block edit from the owning block properties. A null result is only logged in debug
    /// mode and is still returned to the caller.
    /// </summary>
    public virtual BlockEdit_v18_Connector_Base GetConnectorBlockEdit()
    {
        BlockEdit_v18_Connector_Base blockEdit = (BlockEdit_v18_Connector_Base)localBlockProperties.GetBlockEdit();

        if (blockEdit == null)
        {
            if (central.debugMode) Debug.Log("(CONN HUB) the connection hub fucked up, you can prob ignore this LOL");
        }

        return blockEdit;
    }

    /// <summary>
    /// Returns null instead of a list when no block edit is found.
    /// </summary>
    public List<ConnectionStruct> GetSpecificLocalConnHubList(int x)
    {
        BlockEdit_v18_Connector_Base blockEdit = GetConnectorBlockEdit();

        if (blockEdit != null)
        {
            return blockEdit.GetSpecificLocalConnHubList(x);
        }
        else return null;
    }

    public bool awoken = false;
    public void Awake()
    {
        if (!awoken)
        {
            if (connectorCollider == null)
            {
                if (central.debugMode) Debug.Log("(CONN HUB) The awake called before the collider was assigned.");
                // Returns without setting awoken, so a later OnEnable runs the setup again once a
                // collider is assigned.
                return;
            }

            connectorCollider.enabled = false;
            connectorCollider.enabled = true;

            awoken = true;
            if (central.debugMode) Debug.Log("(CONN HUB) if you see this then the thing is awake!");
        }
    }

    public LEV_LevelEditorCentral central
    {
        get
        {
            // The scene search for "_CENTRAL" runs only until a value has been assigned. The
            // setter raises the flag even when the component lookup gives null, so later reads
            // return that null without searching again.
            if (!internalCentralExists)
            {
                central = GameObject.Find("_CENTRAL").GetComponent<LEV_LevelEditorCentral>();
                if (central == null)
                {
                    Debug.LogError("(CONN HUB) You ignoring the error were about to get, dumbass?");
                }
            }
            return internalCentral;
        }
        set
        {
            internalCentral = value;
            internalCentralExists = true;
        }
    }

    /// <summary>
    /// A hub enabled after its collider was assigned finishes the setup its Awake left.
    /// </summary>
    public void OnEnable()
    {
        Awake();
    }

    public string GetJsonKey(string jsonKeyBase)
    {
        string jsonKeyBaseResult;

        // With a block edit, the index+1 suffix is added only when that block has more than one
        // hub. For example, base "K" on hub 0 gives "K" for a single-hub block and "K1" for a
        // two-hub block. Without a block edit, "K1" is always used.
        BlockEdit_v18_Connector_Base blockEdit = GetConnectorBlockEdit();

        if (blockEdit != null)
        {
            jsonKeyBaseResult = blockEdit.GetConnectionKey(jsonKeyBase, localConnectorHubID);
        }
        else
        {
            jsonKeyBaseResult = jsonKeyBase + (localConnectorHubID + 1);
        }

        return jsonKeyBaseResult;
    }

    public void RedrawConnector()
    {
        redrawConnectionVisualizer?.Invoke();
    }

    // Trigger an event when the block has been destroyed. This is used by connection visualizers
    // which will autodestroy if an end was destroyed
    public void BlockDestroyed()
    {
        blockDestroyedEvent?.Invoke();
    }

    public void SetLocalBlockProperties(BlockProperties newprops)
    {
        localBlockProperties = newprops;
    }

    public void OnDestroy()
    {
        // When a connection hub gets renamed, we get a warning from
        // Unity that a null object reference is being set. To fix this
        // we need to set all events in the unityevent to NULL.
        blockDestroyedEvent = null;
        redrawConnectionVisualizer = null;
    }

    public BlockProperties GetBlockProperties() => localBlockProperties;
    public int GetConnectorID() => localConnectorHubID;
    public string GetBlockUID() => localBlockProperties.placedBlockUID;

    public ConnectionStruct GetConnectionStruct(bool activeConnection)
    {
        // Create a new connection struct and store special infortmation if needed
        ConnectionStruct newStruct = new ConnectionStruct();
        // For example, placed UID "abc" on hub 1 gives "abc_1". Readers split at the last
        // underscore, so a UID that itself contains '_' still parses.
        newStruct.localConnectorUID = localBlockProperties.placedBlockUID + "_" + localConnectorHubID;
        newStruct.connectedToAnotherConnector = activeConnection;
        return newStruct;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Connect(ConnectorHub_Base origin, bool isDrawingLeader)
    {
        // This hub's index becomes the destination connector ID, and the origin's block edit does
        // the drawing.
        origin.GetConnectorBlockEdit().Connect(origin, localConnectorHubID, isDrawingLeader);
    }

    #region Collider Enabling/Disabling
    public void DisableCollider()
    {
        connectorCollider.enabled = false;
    }

    public void EnableCollider()
    {
        connectorCollider.enabled = true;
    }
    #endregion
}
