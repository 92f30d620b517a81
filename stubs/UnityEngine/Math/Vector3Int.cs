// Stand-in for UnityEngine's Vector3Int: three ints, usable as a dictionary key.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Vector3Int here keeps x, y and z as public fields, where Unity exposes them as properties.
    /// </summary>
    [Serializable]
    public struct Vector3Int : IEquatable<Vector3Int>
    {
        public int x;
        public int y;
        public int z;

        public Vector3Int(int x, int y, int z) { this.x = x; this.y = y; this.z = z; }

        public bool Equals(Vector3Int other) => x == other.x && y == other.y && z == other.z;
        public override bool Equals(object other) => other is Vector3Int v && Equals(v);
        public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 4) ^ (y.GetHashCode() >> 28) ^ (z.GetHashCode() >> 4) ^ (z.GetHashCode() << 28);

        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }
}
