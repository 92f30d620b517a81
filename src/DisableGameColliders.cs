/*
 * Holds a list of colliders, but its Start has no body, so the colliders keep the state they were
 * given in the scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class DisableGameColliders : BlockEdit
{
    public List<Collider> colliders;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
	}
}
