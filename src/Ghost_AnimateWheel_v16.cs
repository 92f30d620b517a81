/*
 * Holds the settings one ghost wheel is driven with: the ghost, wheel position and suspension
 * helpers, separate regular, soap and offroad models, and a suspension length and radius for each
 * wheel type with matching original distances.
 */
using UnityEngine;

public class Ghost_AnimateWheel_v16 : MonoBehaviour
{
    [Header("References")]
    public NetworkedZeepkistGhost daGhost;
    public SetWheelPosition wheelPosition;
    public AnimateSuspension axle;


    [Header("Wheel Settings")]
    public bool isBrakeWheel;

    [Header("Wheel Models")]
    public Transform wheelModel;

    public Transform soapwheelModel;
    public Transform offroadWheelModel;

    [Header("Raycast")]
    public float suspensionLength = 1.0f;
    public float wheelRadius;

    /// <summary>
    /// The offroad pair mirrors suspensionLength and wheelRadius for the offroad model, as
    /// offroadOriginalDistance mirrors normalOriginalDistance.
    /// </summary>
    public float suspensionLength_offroad;
    public float wheelRadius_offroad;

    public LayerMask raymask;
    public RaycastHit hit;
    public bool isGrounded;

    public float posX;
    public float posZ;

    public float originalPositionDistance;

    public float normalOriginalDistance;
    public float offroadOriginalDistance;

    [Header("Rotation")]
    public Vector3 rotationAxis = new Vector3(1, 0, 0);
    public Vector3 rotation;

    public float rps;
    public float toDegrees = 360f;

    public PhysicsScene physicsScene;

    public byte previousPowerup;

    public void Start()
    {
    }

    public void Update()
    {
        return;
    }

    public void OnDrawGizmos()
    {
    }
}
