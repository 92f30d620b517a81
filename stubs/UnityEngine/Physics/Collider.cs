// Stand-in for UnityEngine's Collider and its kinds, JointSpring and PhysicMaterial (physics module): no contacts; keeps the values set on them (Physics' rays hit boxes).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
    }

    public class MeshCollider : Collider
    {
    }

    public class WheelCollider : Collider
    {
        public JointSpring suspensionSpring = new JointSpring { damper = 4500f };
    }

    public struct JointSpring
    {
        public float damper;
    }

    public class PhysicMaterial : Object
    {
    }
}
