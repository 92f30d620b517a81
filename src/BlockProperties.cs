using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stores one block's properties and identity, lists its BlockEdit scripts, and handles dynamic
/// selection highlighting.
/// </summary>
public class BlockProperties : MonoBehaviour
{

    [Header("Components")]
    public LEV_InspectorBridge bridge;
    public LEV_InspectorGUICreator inspectorUIprefab;
    
    [Header("Thumbnail Properties")]
    public Sprite thumbnail;    // Optional Sprite. Bypasses the normal thumbnail generation, e.g. to give pickups a sprite of the item
    public ThumbnailIcon thumbnail_icon = ThumbnailIcon.Block_Basic; // New, clearer thumbnail icon assignment system, replacing the one seen above
    public int blockID;         // For thumbnail generation
    
    [Header("Block")]
    public List<BlockEdit> propertyScripts;  // all BlockScripts that have an effect on this gameObject should be stored here
    
    public List<Renderer> dynamicSelectionRenderers;
    /// <summary>
    /// Pairs with dynamicSelectionRenderers.
    /// </summary>
    public List<Material> dynamicSelectionRendererMaterials;

    [Header("Properties")]
    public string UID;
    /// <summary>
    /// The raw property values. BlockEdit scripts address them by their NR indices.
    /// </summary>
    public List<float> properties;
    public bool isEditor = false;    // For Settings panels w/ rotatable Blocks:  turn off isEditor so block won't be rotated in Character Creator or in Skin Picker (e.g. checkpoint arrows)
    public bool isLoading;           // For playing Sound while loading or when comparing Renderers
    public bool isBeingCreated;

    [Header("Setup Blockfinder Properties")]
    public bool isStart;
    public bool isFinish;
    public bool isCheckpoint;
    public bool isPodium;
    public bool isFan;
    public bool hasMinimumScale;
    /// <summary>
    /// Applies only when hasMinimumScale is set.
    /// </summary>
    public Vector3 minimumScale;

    [Header("Gizmo Properties")]
    public bool flippable;      // Enable gizmos for 90 degree rotations around y axis
    public bool placeDynamic;   // or place dynamic blocks like e.g. Seesaw
    public bool disableScaling; // Adds main and yz scaling where there was none
    public bool linkScalingAxes;// Link scaling axes together
    public Vector3 rotationPivot;
    /// <summary>
    /// boundingBoxSize and boundingBoxOffset together describe the block's gizmo box.
    /// </summary>
    public Vector3 boundingBoxSize;
    public Vector3 boundingBoxOffset;

    [Header("Tree Gun Properties")]
    public bool isTree;         // If on, this is a tree block that changes default houses, cars and heavy rocks
    public bool isRock;         // If on, this is a heavy rock. Needed for probability distributiony things
    public bool followNormal;   // If on, the block rotation fits the ground area
    public bool allowOnTrees;   // If off, the block can't be placed on trees
    public Vector3 randomScaleFactor; // If random size enabled, this scale factor applies
    public Vector3 spawnOffset; // Offset when adding block
    public float rotateXZ = 0;  // X and Z rotation, 0-360°
    public float rotateY = 0;  // Y rotation, 0-1
    /// <summary>
    /// Base, min and max share the 0 to 500 range, and base is expected to lie between min and max.
    /// </summary>
    public float sizeMultiplierBase; // 0-500, for buttons
    public float sizeMultiplierMin; // 0-500
    public float sizeMultiplierMax; // 0-500
    public BlockEdit_RoadABCD_NEW plantSelectRandomABC;
    /// <summary>
    /// Used together with plantSelectRandomABC when picking a piece at random.
    /// </summary>
    public int plantSelectRandomMax;

    public Transform tr;

    [Header("Identity")]
    public BlockIdentity myID = new BlockIdentity();
    public string blockIdentifier;
    public string prefabName;
    public PropertyDictionariesJSON modIOPropertyData = new PropertyDictionariesJSON
    {
        f = new Dictionary<string, float>(),
        n = new Dictionary<string, int>(),
        t = new Dictionary<string, string>()
    };
    public UserCreatableBlockCommonInformation userCreatableBlockCommonInformation = new UserCreatableBlockCommonInformation();
    public TileSpawnData coreSpawnData;
    public int previousLayerCount;
    public Block.BlockType type;
    /// <summary>
    /// On a block list prefab: how many of it the loaded level holds so far.
    /// </summary>
    public int assetCount;

    [Header("Editor State")]
    public ObjectSelectionToggle objectSelectionToggle = new ObjectSelectionToggle();
    public Vector3 myRealPosition;
    public Vector3 myEditorPosition;
    public BlockEdit_v18 previouslyDraggedBlockEdit;
    public OverrideProperties overrideProperty_0 = new OverrideProperties();
    public ConnectorManager connectorManager;
    public List<ConnectorHub_Base> connectorHubs;
    public Renderer _renderer;
    /// <summary>
    /// The texture BasePaint keeps while a tool paints over the block; RestorePaint puts it back.
    /// </summary>
    public Texture basePaintTexture;

    [Header("Block Settings")]
    public bool collidable = true;
    public Material overrideBlockMaterial;
    public float graspSize;
    public bool isMagnetic;
    public float bounceHeight;
    public bool checkpointForced;
    public bool enableCloudz;
    public float friction;
    public bool gantryCheck;
    public float offsetTime;
    public bool hasTime0;
    public bool UpsideDown;
    public float ballCycle;
    public float liteBlueDelay;
    public float liteBlueDuration;
    public string signMessage;
    public string signLocalizationID;
    public float signSize;

    /// <summary>
    /// The block's UID under the names the editor's versions use for it.
    /// </summary>
    public string levelUID
    {
        get { return UID; }
        set { UID = value; }
    }

    public string placedBlockUID
    {
        get { return UID; }
        set { UID = value; }
    }

    public float myActualBlockHeight_size
    {
        get { return boundingBoxSize.y * transform.localScale.y; }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LoadProperties()
	{
        // Each of the block's editors takes up the block's values again, its connectors their
        // connections, and the block can be found by its UID.
        foreach (BlockEdit script in propertyScripts)
        {
            script.LoadProperties();
        }
        foreach (Connector_Base connector in GetComponentsInChildren<Connector_Base>())
        {
            connector.SetOutGoingConnectionsFromJSON((string)GetValue(connector.GetJsonKey(GetMainKeyBase())) ?? "[]");
        }
        StaticConnectorTracker.AddBlockToTracker(UID, this, "");
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LoadProperties_v15(BlockPropertyJSON newProperties, bool loadUndoRedoUID)
	{
        transform.position = newProperties.position;
        transform.eulerAngles = newProperties.eulerAngles;
        transform.localScale = newProperties.localScale;
        properties = new List<float>(newProperties.properties);
        if (newProperties.modIOPropertyData != null)
        {
            modIOPropertyData = newProperties.modIOPropertyData;
        }
        blockID = newProperties.blockID;
        // An undo or redo gives the block back the UID its steps know it by.
        if (loadUndoRedoUID)
        {
            UID = newProperties.UID;
            myID.uniqueID = newProperties.UID;
        }
        LEV_PoolManager.instance.central.paintStuff.PaintBlock(this, newProperties.paint);
        LoadProperties();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void KillDuplicatedListeners()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SpreadProperties()
    {    
        foreach (BlockEdit script in propertyScripts)
        {
            script.GiveProperties(this);
        }
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateDynamicSelectionMaterialAndReselect(Material selectionPaint, bool isLoadedValue)
	{
        // The block's materials changed under the selection paint: they are taken again, and the
        // selection paint goes back on unless the change came from a loaded value.
        DynamicDeselected();
        PopulateDynamicSelectionMaterial();
        if (!isLoadedValue)
        {
            DynamicSelected(selectionPaint);
        }
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PopulateDynamicSelectionMaterial()
	{
        dynamicSelectionRenderers = new List<Renderer>(GetComponentsInChildren<Renderer>());
        dynamicSelectionRendererMaterials = new List<Material>();
        foreach (Renderer renderer in dynamicSelectionRenderers)
        {
            dynamicSelectionRendererMaterials.Add(renderer.sharedMaterial);
        }
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DynamicSelected(Material selectionPaint)
	{
        foreach (Renderer renderer in dynamicSelectionRenderers)
        {
            renderer.sharedMaterial = selectionPaint;
        }
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DynamicDeselected()
    {
        for (int i = 0; i < dynamicSelectionRenderers.Count; i++)
        {
            dynamicSelectionRenderers[i].sharedMaterial = dynamicSelectionRendererMaterials[i];
        }
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CreateBlock()
	{
        isBeingCreated = true;
        foreach (BlockEdit script in propertyScripts)
        {
            script.CreateBlock(this);
        }
        isBeingCreated = false;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
	{
        tr = transform;
        if (_renderer == null)
        {
            _renderer = GetComponentInChildren<Renderer>();
        }
        SpreadProperties();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SomethingChanged()
    {
        // A value changed in the inspector: the editors write their values back to the block.
        foreach (BlockEdit script in propertyScripts)
        {
            script.SavePropertiesToMain(true);
        }
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
	{
        if (hasMinimumScale)
        {
            Vector3 scale = transform.localScale;
            transform.localScale = new Vector3(Mathf.Max(scale.x, minimumScale.x), Mathf.Max(scale.y, minimumScale.y), Mathf.Max(scale.z, minimumScale.z));
        }
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDrawGizmosSelected()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDrawGizmos()
	{
	}

    public static bool EditorIsEditor(LEV_LevelEditorCentral central)
    {
        return central != null;
    }

    public string GetUID()
    {
        return UID;
    }

    public int GetBlockID()
    {
        return blockID;
    }

    /// <summary>
    /// Keeps a value among the block's text properties, under the key.
    /// </summary>
    public void SetValue(string key, object value)
    {
        modIOPropertyData.stringValues[key] = value?.ToString();
    }

    /// <summary>
    /// The text property under the key, or null when the block has none.
    /// </summary>
    public object GetValue(string key)
    {
        return modIOPropertyData.stringValues.TryGetValue(key, out string value) ? value : null;
    }

    /// <summary>
    /// The replay ID of this kind of block; each placed copy adds its count to it.
    /// </summary>
    public string GetReplayID()
    {
        return name;
    }

    /// <summary>
    /// The start of the keys this block's connections are saved under; the hub number follows it.
    /// </summary>
    public string GetMainKeyBase()
    {
        return "custom.connectedblock" + LEV_LevelEditorCentral.KEY_seperator;
    }

    /// <summary>
    /// A connection to this block's hub named by the suffix, e.g. "_1" for the first hub.
    /// </summary>
    public ConnectionStruct GetConnectionStruct(string hubSuffix)
    {
        ConnectionStruct connection = new ConnectionStruct();
        connection.localConnectorUID = placedBlockUID + hubSuffix;
        connection.connectedToAnotherConnector = true;
        return connection;
    }

    public BlockEdit GetBlockEdit()
    {
        return propertyScripts.Count > 0 ? propertyScripts[0] : null;
    }

    public BlockEdit_v18 GetBlockEditV18()
    {
        foreach (BlockEdit blockEdit in propertyScripts)
        {
            if (blockEdit.IsV18())
            {
                return blockEdit.GetBlockEditV18();
            }
        }
        return null;
    }

    public void ModifyScale(float factor)
    {
        transform.localScale *= factor;
    }

    public void BasePaint()
    {
        basePaintTexture = _renderer.material.mainTexture;
    }

    public void RestorePaint()
    {
        _renderer.material.mainTexture = basePaintTexture;
    }

    /// <summary>
    /// Turns the named part (such as "item_HoverPropLayer") of each of the block's props on or off.
    /// </summary>
    public void PropSetSomeParametersActive(string partName, bool active)
    {
        foreach (GeneralProp prop in GetComponentsInChildren<GeneralProp>(true))
        {
            if (prop.obj.TryGetValue(partName, out GameObject part))
            {
                part.SetActive(active);
            }
        }
    }

    /// <summary>
    /// Takes the level's block at the index out of the level, saving an undo step first when asked.
    /// </summary>
    public void RemoveBlockAt(int index, string source, bool saveUndo)
    {
        if (saveUndo)
        {
            LEV_PoolManager.instance.central.SaveUndoState(source);
        }
        LEV_PoolManager.instance.RemoveBlock(index, source);
    }
}
