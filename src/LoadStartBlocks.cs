/*
 * Holds a start block object, but its LoadProperties has no body, so loading does nothing with it.
 */
using UnityEngine;

public class LoadStartBlocks : BlockEdit
{
    public GameObject startBlock;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
    {
	}
}
