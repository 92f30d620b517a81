/*
 * A saved local position and rotation for one transform.
 */
using UnityEngine;

public class RagdollPosePosition
{
    public Transform thing;
    public Vector3 localPosition;
    public Vector3 localEulerAngles;
}
