// Stand-in for UnityEngine's Physics queries and PhysicsScene (physics module): rays hit the enabled box colliders of active objects by their bounds (not from inside, as in Unity).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only enabled box colliders can be hit; sphere, capsule, mesh and wheel colliders never are,
    /// though Unity's queries hit every collider shape.
    /// </summary>
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = -5)
        {
            RaycastHit[] hits = RaycastAll(origin, direction, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits.OrderBy(h => h.distance).First() : default;
            return hits.Length > 0;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layermask)
        {
            var hits = new List<RaycastHit>();
            direction = direction.normalized;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                if (box.enabled && (layermask & (1 << box.gameObject.layer)) != 0 && HitBox(box, origin, direction, out RaycastHit hit) && hit.distance <= maxDistance)
                    hits.Add(hit);
            }
            return hits.ToArray();
        }

        // The ray in the box's own space, where the box spans center ± size / 2; the ray's parameter stays the world
        // distance.
        static bool HitBox(BoxCollider box, Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = default;
            Transform t = box.transform;
            Vector3 lo = t.InverseTransformPoint(origin) - box.center;
            Vector3 ld = t.InverseTransformPoint(origin + direction) - box.center - lo;
            float[] o = { lo.x, lo.y, lo.z }, d = { ld.x, ld.y, ld.z }, half = { box.size.x / 2f, box.size.y / 2f, box.size.z / 2f };
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < -half[i] || o[i] > half[i]) return false;
                    continue;
                }
                float a = (-half[i] - o[i]) / d[i], b = (half[i] - o[i]) / d[i];
                if (a > b) (a, b) = (b, a);
                if (a > enter) { enter = a; axis = i; }
                exit = Mathf.Min(exit, b);
            }
            if (axis < 0 || enter > exit || enter < 0f) return false;
            float side = d[axis] > 0f ? -1f : 1f;
            Vector3 normal = axis == 0 ? new Vector3(side, 0f, 0f) : axis == 1 ? new Vector3(0f, side, 0f) : new Vector3(0f, 0f, side);
            hit = new RaycastHit { collider = box, distance = enter, point = origin + direction * enter, normal = t.TransformVector(normal).normalized };
            return true;
        }
    }

    /// <summary>
    /// Holds nothing; Unity's PhysicsScene carries query methods such as Raycast.
    /// </summary>
    public struct PhysicsScene
    {
    }
}
