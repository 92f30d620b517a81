/*
 * Holds a contact point and a raycast point, each with a normal.
 */
using UnityEngine;

public class CollisionGizmos
{
    public Vector3 contactNormal;
    public Vector3 contactPoint;

    public Vector3 raycastNormal;
    public Vector3 raycastPoint;
}
