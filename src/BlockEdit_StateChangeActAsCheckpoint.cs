/*
 * Lets a block be switched to work as a checkpoint from one inspector toggle, stored at
 * actAsCheckpointValueNR. Changing the toggle saves it and calls UpdateCheckpoint, and so do
 * loading and creating. UpdateCheckpoint sets the block's isCheckpoint flag, turns its checkpoint
 * trigger objects on or off, and swaps the material on its forcefield meshes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class BlockEdit_StateChangeActAsCheckpoint : BlockEdit
{
    [Header("Bridge Connection")]
    public int actAsCheckpointValueNR = 0;
    public LEV_InspectorBridge bridge;

	[Header("The Values")]    
	public bool shouldWeActAsCheckpoint = false;

	[Header("Other Thingies")]    
	public MeshRenderer getBaseMaterialFromHere;    
	public List<CheckpointGlowController> forcefieldMeshes;  // Meshes for Kaleidamint and Forcefield (not collider object, but the visible looking meshes!)
    public List<BlockTriggerFinishOrCheckpoint> checkpointScripts;
    
    /// <summary>
    /// Put on every forcefield mesh while the block acts as a checkpoint.
    /// </summary>
    public Material isCheckpointMaterial;
    
    [Header("Leave Empty")]
    public Material baseForcefieldMaterial;  // Deprecated but cannot be removed for backwards compatibility

    public UnityAction ACTION_checkpointValueChanged = null;
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
	{
        ACTION_checkpointValueChanged = CheckpointValueChanged;
        bridge.GetValueChanged(actAsCheckpointValueNR).AddListener(ACTION_checkpointValueChanged);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Restart()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CheckpointValueChanged()
    {
        // Only exactly 1 counts as on.
        shouldWeActAsCheckpoint = bridge.GetFloatValue(actAsCheckpointValueNR) == 1f;
        SavePropertiesToMain(true);
        UpdateCheckpoint(false);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
	{
        // A stored value other than exactly 1 loads as not a checkpoint.
        shouldWeActAsCheckpoint = properties2.properties[actAsCheckpointValueNR] == 1f;
        UpdateCheckpoint(true);
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SavePropertiesToMain(bool breakValidation)
	{
        properties2.properties[actAsCheckpointValueNR] = shouldWeActAsCheckpoint ? 1f : 0f;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void CreateBlock(BlockProperties prop)
    {
        // With index 0 and an empty list, one zero is added.
        while (prop.properties.Count <= actAsCheckpointValueNR)
        {
            prop.properties.Add(0f);
        }
        // The component's own value goes into the list, then comes back through the load path to
        // set up the triggers and materials.
        SavePropertiesToMain(false);
        LoadProperties();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateCheckpoint(bool loadedValue)
	{
        // Acting as a checkpoint, the block counts as one: its checkpoint triggers are on and its
        // forcefields show the checkpoint material; otherwise they keep the block's own material.
        properties2.isCheckpoint = shouldWeActAsCheckpoint;
        foreach (BlockTriggerFinishOrCheckpoint checkpoint in checkpointScripts)
        {
            // The trigger objects themselves are switched, so they do not exist in play while the
            // block is not a checkpoint.
            checkpoint.gameObject.SetActive(shouldWeActAsCheckpoint);
        }
        foreach (CheckpointGlowController forcefield in forcefieldMeshes)
        {
            forcefield.isCheckpoint = shouldWeActAsCheckpoint;
            // Sets the shared material, so no per-renderer copy is made.
            forcefield.rend.sharedMaterial = shouldWeActAsCheckpoint ? isCheckpointMaterial : getBaseMaterialFromHere.sharedMaterial;
        }
        bridge.ShowFloatValue(actAsCheckpointValueNR, shouldWeActAsCheckpoint ? 1f : 0f);
	}
}
