using UnityEngine;

/// <summary>
/// The level-of-detail part of a custom light block; the light inspector keeps a reference to it.
/// </summary>
public class LightLOD : MonoBehaviour
{
}
