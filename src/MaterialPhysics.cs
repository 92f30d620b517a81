using UnityEngine;

/// <summary>
/// Tire grip values for one surface material: front and rear friction and side slip, with a second
/// set of the same four under Offroad, created from the asset menu.
/// </summary>
[CreateAssetMenu(fileName = "Material Physics", menuName = "ScriptableObjects/Material Physics", order = 2)]
public class MaterialPhysics : ScriptableObject
{
    [Header("Default")]
    public float frictionFront;
    public float frictionRear;
    public float wheel_sideSlipFront;
    public float wheel_sideSlipRear;

    [Header("Offroad")]
    public float frictionFront_offroad;
    public float frictionRear_offroad;
    public float wheel_sideSlipFront_offroad;
    public float wheel_sideSlipRear_offroad;
}
