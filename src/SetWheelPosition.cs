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

    /// <summary>
    /// The wheel as it is placed is its default.
    /// </summary>
    public void Awake()
    {
        defaultLocalPositon = transform.localPosition;
        defaultWheelColliderRadius = wheelCollider.radius;
    }

    /// <summary>
    /// State 1 (offroad) moves the wheel to its offroad place and size; every other state has the
    /// default.
    /// </summary>
    public void SetWheelState(byte newState)
    {
        if (newState == 1)
        {
            SetToOffroad();
        }
        else
        {
            SetToDefault();
        }
    }

    public void SetToDefault()
    {
        transform.localPosition = defaultLocalPositon;
        wheelCollider.radius = defaultWheelColliderRadius;
    }

    public void SetToOffroad()
    {
        transform.localPosition = offroadLocalPosition;
        wheelCollider.radius = offroadWheelColliderRadius;
    }
}
