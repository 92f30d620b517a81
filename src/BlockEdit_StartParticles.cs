/*
 * Holds a particle component and a bridge, but its load, save and create steps have no body, so it
 * stores nothing in the block's property list and changes nothing when a block is loaded or
 * created.
 */
using UnityEngine;

public class BlockEdit_StartParticles : BlockEdit
{
    public GeneralParticles theParticles;
    public LEV_InspectorBridge bridge;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
    {
		
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SavePropertiesToMain(bool breakValidation)
	{
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void CreateBlock(BlockProperties prop)
    {
	}
}
