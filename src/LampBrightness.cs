using UnityEngine;

/// <summary>
/// The brightness part of a lamp block; the light inspectors keep a reference to it.
/// </summary>
public class LampBrightness : MonoBehaviour
{
}
