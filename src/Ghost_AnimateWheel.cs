/*
 * Animates one wheel of a networked ghost. Update spins the wheel from the ghost's derived
 * velocity and, when a downward raycast hits, rests it on the ground. Start caches the resting
 * positions that Update returns to.
 */
using System.Security.AccessControl;
using System.Security.Cryptography;
using UnityEngine;

public class Ghost_AnimateWheel : MonoBehaviour
{
    public NetworkedZeepkistGhost daGhost;

    public Transform suspensionRod;
    public Transform axle;
    public Transform wheel;

    public Transform wheel_soapy;
    public Transform wheel_offroad;

    public Transform wheelAxis;

    public bool isBrakeWheel = false;

    public float rps;
    public float toDegrees = 360f;
    public Vector3 rotationAxis = new Vector3(1, 0, 0);
    public Vector3 rotation;

    public float velocitySink = 0f;

    public bool isGrounded;
    public float raycastLength = 1.0f;
    public float wheelRadius;
    public LayerMask raymask;
    public RaycastHit hit;

    public float offroadDefaultYoffset = 1f;

    public Transform holderForOffroadOffset;

    public Vector3 offroadHolderPosition;

    public Vector3 defaultWheelPosition;
    public Vector3 defaultHolderPosition;

    public PhysicsScene physicsScene;

    public void Start()
    {
        defaultWheelPosition = wheel.localPosition;
        if (holderForOffroadOffset != null)
        {
            defaultHolderPosition = holderForOffroadOffset.localPosition;
            // The raised holder position is the cached default lifted on Y by
            // offroadDefaultYoffset: a default of 0.2 plus 1 gives 1.2. It is only set when a
            // holder is assigned.
            offroadHolderPosition = defaultHolderPosition + new Vector3(0f, offroadDefaultYoffset, 0f);
        }
    }

    /// <summary>
    /// Turns the wheel with the ghost's speed (one revolution per circumference travelled; a braking
    /// brake wheel stands still); on the ground it rests on the ground below its axis.
    /// </summary>
    public void Update()
    {
        // Revolutions per second are speed over circumference. For example, 10 units/s with radius
        // 0.5 gives about 3.18, or roughly 1146 degrees per second. wheelRadius must be above
        // zero.
        rps = daGhost.derivedVelocity.magnitude / (2f * Mathf.PI * wheelRadius);
        if (isBrakeWheel && daGhost.brake)
        {
            rps = 0f;
        }
        rotation += rotationAxis * rps * toDegrees * Time.deltaTime;
        wheel.localEulerAngles = rotation;

        isGrounded = Physics.Raycast(wheelAxis.position, -wheelAxis.up, out hit, raycastLength + wheelRadius, raymask);
        // Resetting first means a wheel that loses the ground drops back to its cached local
        // position instead of staying at the last hit point.
        wheel.localPosition = defaultWheelPosition;
        if (isGrounded)
        {
            wheel.position = hit.point + wheelAxis.up * wheelRadius;
        }
    }

    public void OnDrawGizmos()
    {
    }
}
