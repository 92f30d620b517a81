/*
 * Each frame places the axle model below the car transform, along the suspension's down axis. The
 * distance used is the distance to the road under the wheel minus the wheel radius, or the wheel
 * model's distance when the ray hits no road.
 */
using UnityEngine;

public class AnimateSuspension : MonoBehaviour
{
    /// <summary>
    /// OnEnable caches the transforms that Update reads, so suspension must be assigned before this
    /// component is enabled.
    /// </summary>
    public void OnEnable()
    {
        this.car = this.suspension.gameObject.transform;
        this.wheel = this.suspension.wheelModel;
        this.axle = this.suspension.posModel;
    }

    public void Update()
    {
        float d = Vector3.Distance(this.car.transform.position, this.wheel.position);
        RaycastHit raycastHit = default(RaycastHit);
        if (Physics.Raycast(this.suspension.position + this.suspension.transform.up * this.suspension.restLength, -this.suspension.wheelModel.up, out raycastHit, 999f, this.suspension.carModel.GetLayer("Road TMP")))
        {
            d = Vector3.Distance(this.car.transform.position, raycastHit.point) - this.suspension.radius;
        }
        this.axle.position = this.car.transform.position - this.suspension.transform.up * d;
    }

    public ModelSuspension suspension;

    public Transform car;

    public Transform wheel;

    public Transform axle;
}
