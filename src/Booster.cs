using UnityEngine;

/// <summary>
/// The speed-boost part of a booster block; the booster inspector keeps a reference to it and
/// gives it the block's values.
/// </summary>
public class Booster : MonoBehaviour
{
    public float maxVelocity;

    public float acceleration;

    public bool affectZeepkists = true;

    public bool affectObjects;
}
