/*
 * Each physics step casts a ray along the car's down axis from a point one unit above the car and
 * two units to its right. It then pushes the car's rigidbody upward, harder the closer this object
 * sits to one unit above the hit point.
 */
using UnityEngine;

public class Antigravity : MonoBehaviour
{
    public void Awake()
    {
        this.fluidSideSign = -1f;
        this.side = 2f;
        this.up = 1f;
        // -5 has every bit set except bit 2, so the ray hits every layer but layer 2.
        this.layerMask = -5;
    }

    public void FixedUpdate()
    {
        if (Physics.Raycast(new Vector3(this.car.transform.position.x + this.up * this.car.transform.up.x - this.side * this.fluidSideSign * this.car.transform.right.x, this.car.transform.position.y + this.up * this.car.transform.up.y - this.side * this.fluidSideSign * this.car.transform.right.y, this.car.transform.position.z + this.up * this.car.transform.up.z - this.side * this.fluidSideSign * this.car.transform.right.z), -this.car.transform.up, out this.hit, 9999f, this.layerMask))
        {
            // Distances under 1.25, 1.75 and 2.5 add mass times 15, 7.5 and 2.5 upward, which in
            // the default force mode are those accelerations; at 2.5 or more, nothing is added.
            if (Vector3.Distance(this.hit.point + Vector3.up, this.transform.position) < 1.25f)
            {
                this.car.controlRigidbody.AddForce(Vector3.up * this.car.controlRigidbody.mass * 15f);
                return;
            }
            if (Vector3.Distance(this.hit.point + Vector3.up, this.transform.position) < 1.75f)
            {
                this.car.controlRigidbody.AddForce(Vector3.up * this.car.controlRigidbody.mass * 7.5f);
                return;
            }
            if (Vector3.Distance(this.hit.point + Vector3.up, this.transform.position) < 2.5f)
            {
                this.car.controlRigidbody.AddForce(Vector3.up * this.car.controlRigidbody.mass * 2.5f);
            }
        }
    }

    public New_ControlCar car;

    public float fluidSideSign;

    public float side;

    public float up;

    public LayerMask layerMask;

    public RaycastHit hit;
}
