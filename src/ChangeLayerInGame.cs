/*
 * Holds a layer name for the block, but its LoadProperties has no body, so loading changes
 * nothing.
 */
using UnityEngine;

public class ChangeLayerInGame : BlockEdit
{
    public string layerName;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
    {
	}
}
