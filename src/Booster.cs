using UnityEngine;

/// <summary>
/// The speed-boost part of a booster block; the booster inspector keeps a reference to it and
/// gives it the block's values.
/// </summary>
public class Booster : MonoBehaviour
{
    public float maxVelocity;

    public float acceleration;

    public bool affectZeepkists = true;

    public bool affectObjects;

    /// <summary>
    /// A soapbox in the booster shows its booster flames.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        BoosterFirePointer pointer = other.GetComponentInParent<BoosterFirePointer>();
        if (pointer != null && affectZeepkists)
        {
            pointer.isBoosting_Omni = true;
            pointer.boost.ps_start();
        }
    }

    /// <summary>
    /// The soapboxes, or the other bodies, that it affects speed up along the booster's forward by
    /// the acceleration, until they go the max velocity (km/h) that way.
    /// </summary>
    public void OnTriggerStay(Collider other)
    {
        New_ControlCar cc = other.GetComponentInParent<New_ControlCar>();
        Rigidbody body = cc != null ? cc.rb : other.GetComponentInParent<Rigidbody>();
        if (body == null || !(cc != null ? affectZeepkists : affectObjects))
        {
            return;
        }
        if (Vector3.Dot(body.velocity, transform.forward) * 3.6f < maxVelocity)
        {
            body.AddForce(transform.forward * acceleration, ForceMode.Acceleration);
        }
    }

    public void OnTriggerExit(Collider other)
    {
        BoosterFirePointer pointer = other.GetComponentInParent<BoosterFirePointer>();
        if (pointer != null && pointer.isBoosting_Omni)
        {
            pointer.isBoosting_Omni = false;
            pointer.boost.ps_stop();
        }
    }
}
