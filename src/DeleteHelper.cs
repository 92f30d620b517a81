using UnityEngine;

/// <summary>
/// A helper block script that is driven through LoadProperties.
/// </summary>
public class DeleteHelper : BlockEdit
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
    {
	}
}
