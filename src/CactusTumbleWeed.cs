/*
 * Stores a rigidbody, a default break force, destroy-timer bounds and connected bodies, with no
 * behavior.
 */
using System.Collections.Generic;
using UnityEngine;

public class CactusTumbleWeed : MonoBehaviour
{
    public Rigidbody rb;

    public float defaultBreakForce;

    public bool destroyAfterTime;

    public float destroyTimerMin;

    public float destroyTimerMax;

    public List<Rigidbody> connectedBodies;
}
