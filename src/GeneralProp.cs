using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A prop of a block; obj finds its child objects by name, such as its hover layer.
/// </summary>
public class GeneralProp : MonoBehaviour
{
    public Dictionary<string, GameObject> obj = new Dictionary<string, GameObject>();

    public void Awake()
    {
        foreach (Transform child in transform)
        {
            obj[child.name] = child.gameObject;
        }
    }
}
