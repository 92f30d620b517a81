// Stand-in for UnityEngine's RaycastHit, Collision and ContactPoint (physics module): data carriers that the host fills as a contact would.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public struct ContactPoint
    {
        public Vector3 point { get; set; }
        public Collider otherCollider { get; set; }
    }

    public class Collision
    {
        public Collider collider { get; set; }
        public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
        public GameObject gameObject => collider != null ? collider.gameObject : null;
        public Transform transform => collider != null ? collider.transform : null;
    }
}
