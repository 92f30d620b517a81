/*
 * Holds a test transform, its base position and a DualShock 4 extension with a found flag; Start,
 * Update and OnDrawGizmos do nothing.
 */
using Rewired;
using Rewired.ControllerExtensions;
using UnityEngine;

public class JSLTest : MonoBehaviour {
    public Transform testObject;
    public Vector3 testObjectBasePos;
    public bool gotPS4 = false;
    public DualShock4Extension extraPS4;

    [ManualHook]
    public void Start() {
    }

    [ManualHook]
    public void Update() {
    }

    [ManualHook]
    public void OnDrawGizmos() {
    }
}
