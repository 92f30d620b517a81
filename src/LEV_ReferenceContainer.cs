using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Editor assets, such as UI sounds, looked up by name.
/// </summary>
public class LEV_ReferenceContainer : MonoBehaviour
{
    public Dictionary<string, Object> lookup = new Dictionary<string, Object>();
}
