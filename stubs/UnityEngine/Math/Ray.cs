// Stand-in for UnityEngine's Ray: an origin and a normalized direction.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Ray
    {
        Vector3 m_Origin;
        Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

        public Vector3 origin => m_Origin;
        public Vector3 direction => m_Direction;
    }
}
