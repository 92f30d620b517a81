using UnityEngine;

/// <summary>
/// Marks a soapbox part that is a skinned mesh, so it gets a dead ragdoll copy.
/// </summary>
public class Skinned : MonoBehaviour
{
}
