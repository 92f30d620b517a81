using System;
using UnityEngine;

/// <summary>
/// The block palette: places the block list's blocks at the cursor, and builds the nature gun's
/// palette over dynamic ticks. Starting a build runs the one-time restart callback of its generator.
/// </summary>
public class LEV_PaletteSpawner : MonoBehaviour
{
    [Serializable]
    public class Generator
    {
        public Action restartPressed;
    }

    public LEV_LevelEditorCentral central;
    public Generator generate = new Generator();
    public int pendingBuilds;

    /// <summary>
    /// A palette button: the block becomes the one to build with, and is placed where the mouse
    /// points in the level, snapped to the gizmo's XZ grid and lifted by its spawn offset, as the
    /// only selected block. Pointing at nothing places nothing.
    /// </summary>
    public void PlaceFromPalette(int assetID)
    {
        BlockProperties block = central.mySpawnManager.blockList.blocks[assetID];
        LEV_LevelEditorCentral.current_blockGrabbing = block;
        if (central.dynamicPlacer.raycast == null)
        {
            return;
        }
        Vector3 position = ReflectionExtension.Utilities.RoundToMultipleXZ(central.dynamicPlacer.raycast.Value.point, central.movementGizmo.gridXZ) + block.spawnOffset;
        central.selection.DeselectAllBlocks(false, null);
        central.mySpawnManager.SpawnBlock(position, Quaternion.identity, block.transform.localScale, assetID, assetID, true);
        central.selection.CalculateMiddlePivot();
    }

    public static void EditMeshColor()
    {
    }

    public void StartDynamicPaletteBuild(int amount)
    {
        pendingBuilds += amount;
        generate.restartPressed?.Invoke();
    }

    public void CancelAllDynamic()
    {
        pendingBuilds = 0;
    }

    /// <summary>
    /// Counts one pending build as finished and tells whether none are left.
    /// </summary>
    public bool AmIDone()
    {
        if (pendingBuilds > 0)
        {
            pendingBuilds--;
        }
        return pendingBuilds == 0;
    }
}
