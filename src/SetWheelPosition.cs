using UnityEngine;

/// <summary>
/// Stores the default and offroad wheel position and collider radius to switch between.
/// </summary>
public class SetWheelPosition : MonoBehaviour
{
    [Header("Components")]
    public SphereCollider wheelCollider;
    public Vector3 defaultLocalPositon;
    public float defaultWheelColliderRadius;

    [Header("Offroad")]
    public Vector3 offroadLocalPosition;
    public float offroadWheelColliderRadius;

    public void Awake()
    {

    }

    public void SetWheelState(byte newState)
    {

    }

    public void SetToDefault()
    {

    }

    public void SetToOffroad()
    {

    }
}
