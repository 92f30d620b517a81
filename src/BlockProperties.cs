using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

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

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LoadProperties()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LoadProperties_v15(BlockPropertyJSON newProperties, bool loadUndoRedoUID)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void KillDuplicatedListeners()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SpreadProperties()
    {    
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateDynamicSelectionMaterialAndReselect(Material selectionPaint, bool isLoadedValue)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PopulateDynamicSelectionMaterial()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DynamicSelected(Material selectionPaint)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DynamicDeselected()
    {
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CreateBlock()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SomethingChanged()
    {
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDrawGizmosSelected()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDrawGizmos()
	{
	}
}
