using UnityEngine;

/// <summary>
/// Localizes the names of the input bindings shown in the interface.
/// </summary>
public class LocalizeBindings : MonoBehaviour
{
}
