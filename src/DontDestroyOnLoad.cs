using UnityEngine;

/// <summary>
/// Keeps its object through scene loads.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour
{
    public void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
