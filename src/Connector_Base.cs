/*
 * A connection point on a block. It holds its ID within the block, the owning block's properties,
 * a connection type and outgoing connections that are serialized as JSON with Newtonsoft.
 * GetBlockProperties finds the owning block on first use by matching levelUID, then keeps it.
 * GetBlockUID falls back to the active level's UID when no block is found. CheckFilter and the
 * collider methods decide whether the connector can be clicked.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

public partial class Connector_Base : MonoBehaviour
{
    [Header("Base Properties")]
    [SerializeField]
    public int localConnectorID = 0;

    [SerializeField]
    public BlockProperties localBlockProperties;
    
    public ConnectionTypeEnum connectionType = ConnectionTypeEnum.OneWay;
    /// <summary>
    /// Each entry names a target block UID and connector ID; SetOutGoingConnectionsFromJSON
    /// replaces the whole list.
    /// </summary>
    public List<ConnectionStruct> outgoingConnections;
    
    [Header("Components")]
    public Collider connectorCollider;
    
    [Header("Events")]
    public UnityEvent redrawConnectorObjects;

    /// <summary>
    /// The UID of the block this connector belongs to, and the item that block was made from; used
    /// to find the block again.
    /// </summary>
    [Header("Owner Block")]
    public string levelUID;
    public UserCreatableBlockCommonInformation userCreatableBlockCommonInformation = new UserCreatableBlockCommonInformation();



    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetJsonKey(string jsonKeyBase)
    {
        // Joins the base, the block UID, the separator and the ID. For base "k", UID "abc" and ID
        // 2, it gives "k" + "abc" + separator + "2".
        return jsonKeyBase + localBlockProperties.levelUID + LEV_LevelEditorCentral.KEY_seperator + localConnectorID; 
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetOutgoingConnectionJSON()
    {
        // The JsonProperty names give "t" and "c" for target and ID; the other two struct fields
        // are written under their own names.
        return JsonConvert.SerializeObject(outgoingConnections);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetOutGoingConnectionsFromJSON(string JSON)
    {
        outgoingConnections = JsonConvert.DeserializeObject<List<ConnectionStruct>>(JSON);
        // Redraws after replacing the list so every visual tied to this connector follows.
        RedrawConnector();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RedrawConnector()
    {
        redrawConnectorObjects.Invoke();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetLocalBlockProperties(BlockProperties newprops)
    {
        localBlockProperties = newprops;
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BlockProperties GetBlockProperties()
    {
        // Searches only while no properties are held; once one is found, later calls return it.
        if (localBlockProperties == null)
        {
            foreach (GD_B_levels i in FindObjectOfType<LEV_LevelEditorCentral>().Direct_levelblocks)
            {
                BlockProperties BlockProp = i.myBlockProps;
                
                // Blocks built from the same SmallModbox item are matched by levelUID, or by the
                // "custom.level.uid" string when levelUID is empty. The last match wins.
                if (BlockProp.userCreatableBlockCommonInformation.originalItemObject.SmallModbox == userCreatableBlockCommonInformation.originalItemObject.SmallModbox)
                {
                    if (!BlockProp.levelUID.Equals(""))
                    {
                        if (BlockProp.levelUID == levelUID)
                        {
                            localBlockProperties = BlockProp;
                        }
                    }
                    else if (!BlockProp.modIOPropertyData.stringValues["custom.level.uid"].Equals(""))
                    {
                        if (BlockProp.modIOPropertyData.stringValues["custom.level.uid"] == levelUID)
                        {
                            localBlockProperties = BlockProp;
                        }
                    }
                }
                else
                {
                    // Each level block from another item starts a full scan of the prop blocks, so
                    // this scan can run many times in one search.
                    foreach (var propBlock in FindObjectOfType<LEV_LevelEditorCentral>().new_propBlocks)
                    {
                        if (propBlock.myBlockProps.userCreatableBlockCommonInformation.originalItemObject.SmallModbox == userCreatableBlockCommonInformation.originalItemObject.SmallModbox)
                        {
                            // The inner loop tests and reads propBlock, so a match gives the prop
                            // block.
                            if (!propBlock.myBlockProps.levelUID.Equals(""))
                            {
                                if (propBlock.myBlockProps.levelUID == levelUID)
                                {
                                    localBlockProperties = propBlock.myBlockProps;
                                }
                            }
                            else if (!propBlock.myBlockProps.modIOPropertyData.stringValues["custom.level.uid"].Equals(""))
                            {
                                if (propBlock.myBlockProps.modIOPropertyData.stringValues["custom.level.uid"] == levelUID)
                                {
                                    localBlockProperties = propBlock.myBlockProps;
                                }
                            }
                        }
                    }
                }
            }
        }
        
        return localBlockProperties;
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetConnectorID()
    {
        return localConnectorID;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetBlockUID()
    {
        // With no block found, the UID is the active level's, or "" when no level is active.
        if (GetBlockProperties() == null)
        {
            if (FindObjectOfType<LEV_LevelEditorCentral>().activeLevel == null)
            {
                return "";
            }
            else
            {
                return FindObjectOfType<LEV_LevelEditorCentral>().activeLevel.levelUID;
            }
        }
        else
        {
            return GetBlockProperties().levelUID;
        }
    }

    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public KeyValuePair<string, int> GetConnectorKeyValuePair()
    {
        return new KeyValuePair<string, int>(GetBlockUID(), GetConnectorID());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Connect(Connector_Base origin)
    {
        // The origin now leads here: the links drawn at this end follow.
        RedrawConnector();
    }
    //Calling this function will make the assigned collider tied to this connector not accessible to the level editor anymore.

    /// <summary>
    /// The connector can be clicked only when it matches the connector tool's type filter; Any
    /// lets every connector through.
    /// </summary>
    public void CheckFilter()
    {
        // With no connector tool in the scene, the collider stays enabled.
        LEV_ConnectorTool tool = FindObjectOfType<LEV_ConnectorTool>();
        connectorCollider.enabled = tool == null || tool.currentConnectionFilter == ConnectionTypeEnum.Any || tool.currentConnectionFilter == connectionType;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DisableCollider()
    {
        // Both collider methods go through the connector manager on the current level object, not
        // on this connector's own block.
        FindObjectOfType<LEV_LevelEditorCentral>().def_currentLevelObject.GetComponent<BlockProperties>()
            .connectorManager.DisableConnectorCollider(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EnableCollider()
    {
        FindObjectOfType<LEV_LevelEditorCentral>().def_currentLevelObject.GetComponent<BlockProperties>()
            .connectorManager.EnableConnectorCollider(this);
    }
}
