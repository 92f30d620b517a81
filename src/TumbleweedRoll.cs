/*
 * Pushes the child Rigidbody along its starting forward direction each physics step with a force
 * that grows by 0.13938. The object is destroyed once the force reaches 306 times the mass.
 */
using UnityEngine;

public class TumbleweedRoll : MonoBehaviour
{

    public float force;
    public Rigidbody rb;
    public Vector3 direction;

    // Use this for initialization
    public void Start()
    {
        rb = GetComponentInChildren<Rigidbody>();
        force = 1f * rb.mass;
        direction = transform.forward;
    }

    public void FixedUpdate()
    {

        rb.AddForce(force * direction);
        force += 0.138f * 1.01f;

        if (force >= 306f * rb.mass)
        {
            Destroy(this.gameObject);
        }

    }
}
