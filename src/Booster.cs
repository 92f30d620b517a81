using UnityEngine;

/// <summary>
/// The speed-boost part of a booster block; the booster inspector keeps a reference to it.
/// </summary>
public class Booster : MonoBehaviour
{
}
