using UnityEngine;
using Rewired;

/// <summary>
/// Holds the override flag for rotating drag when braking.
/// </summary>
public class RotateDragOnBrake : MonoBehaviour
{
    public New_ControlCar cc;

    //will be null for the most part. for online players, set when we recieve a override event
    public Rigidbody rb;

    public bool isOverride = false;

    public void Awake()
    {
        cc = GetComponent<New_ControlCar>();
    }

    public void EnableOverride()
    {
        isOverride = true;
    }

    public void DisableOVerride()
    {
        isOverride = false;
    }

    public void FixedUpdate()
    {
        
    }
}
