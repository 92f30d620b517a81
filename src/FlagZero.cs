using UnityEngine;

/// <summary>
/// A flag placed at a marble's starting point; the loader removes old ones before a level loads.
/// </summary>
public class FlagZero : MonoBehaviour
{
}
