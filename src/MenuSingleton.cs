using UnityEngine;

/// <summary>
/// The one menu component of type T in the scenes, found as ClientBehaviourSingleton finds it.
/// </summary>
public static class MenuSingleton<T> where T : MonoBehaviour
{
	public static T Instance => ClientBehaviourSingleton<T>.Instance;
}
