using UnityEngine;

/// <summary>
/// The one T component of the running client, found on first use and looked up again once it is
/// destroyed; null while none exists.
/// </summary>
public static class ClientBehaviourSingleton<T> where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Object.FindObjectOfType<T>();
            }
            return instance;
        }
    }
}
