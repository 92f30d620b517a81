/*
 * Holds renderers to hide plus separate editor and game object lists, but its LoadProperties has
 * no body, so loading changes none of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class InvisibleBlockScript : BlockEdit
{
    public List<MeshRenderer> hideThese;
    public List<GameObject> editorObjects;
    public List<GameObject> gamesObjects;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
    {
	}
}
