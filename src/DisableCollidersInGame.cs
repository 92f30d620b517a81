/*
 * Holds a list of colliders, but its LoadProperties has no body, so loading leaves those colliders
 * as they are.
 */
using System.Collections.Generic;
using UnityEngine;

public class DisableCollidersInGame : BlockEdit
{
    public List<Collider> colliders;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
    {
	}
}
