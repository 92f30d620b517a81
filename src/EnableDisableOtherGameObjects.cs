/*
 * Holds a list of follower objects on a plain MonoBehaviour. OnEnable and OnDisable have no body,
 * so enabling or disabling this object does not change the followers.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnableDisableOtherGameObjects : MonoBehaviour
{
    public List<GameObject> followers;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnEnable()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDisable()
	{
	}
}
