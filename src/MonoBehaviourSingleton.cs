using UnityEngine;

/// <summary>
/// The one T component in the scene, found the same way as ClientBehaviourSingleton.
/// </summary>
public static class MonoBehaviourSingleton<T> where T : MonoBehaviour
{
    public static T Instance => ClientBehaviourSingleton<T>.Instance;
}
