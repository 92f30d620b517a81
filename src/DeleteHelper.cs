using UnityEngine;

/// <summary>
/// The inspector's delete, driven through LoadProperties: the selected blocks leave the level.
/// </summary>
public class DeleteHelper : BlockEdit
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
    {
        foreach (BlockProperties block in central.selection.list)
        {
            LEV_PoolManager.instance.RemoveBlock(central.blocks.IndexOf(block), "Delete");
        }
        central.selection.DeselectAllBlocks(false, null);
        central.selection.CalculateMiddlePivot();
	}
}
