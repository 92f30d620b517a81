// Stand-in for UnityEngine's Rigidbody and ForceMode (physics module): keeps velocity and the forces set on it; each physics step a non-kinematic body moves by its velocity, slowed by its drag (no gravity, no collisions).
namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public bool isKinematic;
        public bool useGravity = true;
        public float maxAngularVelocity = 7f;
        public float drag;
        public Vector3 centerOfMass;

        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        public void MovePosition(Vector3 position) => transform.position = position;
        public void MoveRotation(Quaternion rot) => transform.rotation = rot;

        static Vector3 Change(Vector3 f, ForceMode mode, float m) => mode switch
        {
            ForceMode.Force => f / m * Time.fixedDeltaTime,
            ForceMode.Acceleration => f * Time.fixedDeltaTime,
            ForceMode.Impulse => f / m,
            _ => f
        };

        // The physics step after FixedUpdate, as Unity's simulation runs it.
        internal void Simulate(float step)
        {
            if (isKinematic || !gameObject.activeInHierarchy) return;
            velocity *= Mathf.Clamp01(1f - drag * step);
            transform.position += velocity * step;
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic) velocity += Change(force, mode, mass);
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic) angularVelocity += Change(torque, mode, mass);
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
        {
            AddForce(force, mode);
            AddTorque(Vector3.Cross(position - transform.position, force), mode);
        }
    }
}
