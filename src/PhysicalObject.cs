using UnityEngine;

/// <summary>
/// Marks the root of an object that physics and tags treat as one thing.
/// </summary>
public class PhysicalObject : MonoBehaviour
{
}
