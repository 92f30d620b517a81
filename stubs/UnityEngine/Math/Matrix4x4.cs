// Stand-in for UnityEngine's Matrix4x4: a 4x4 float matrix (mRowColumn fields); TRS, product, MultiplyPoint3x4.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Matrix4x4
    {
        public float m00, m10, m20, m30;
        public float m01, m11, m21, m31;
        public float m02, m12, m22, m32;
        public float m03, m13, m23, m33;

        /// <summary>
        /// Unity's indexer is public and throws on an index outside 0..3, but this private one
        /// reads row or column 3 for any other value.
        /// </summary>
        float this[int row, int column]
        {
            get => column switch
            {
                0 => row switch { 0 => m00, 1 => m10, 2 => m20, _ => m30 },
                1 => row switch { 0 => m01, 1 => m11, 2 => m21, _ => m31 },
                2 => row switch { 0 => m02, 1 => m12, 2 => m22, _ => m32 },
                _ => row switch { 0 => m03, 1 => m13, 2 => m23, _ => m33 },
            };
        }

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            Vector3 x = q * new Vector3(s.x, 0f, 0f), y = q * new Vector3(0f, s.y, 0f), z = q * new Vector3(0f, 0f, s.z);
            return new Matrix4x4
            {
                m00 = x.x, m10 = x.y, m20 = x.z,
                m01 = y.x, m11 = y.y, m21 = y.z,
                m02 = z.x, m12 = z.y, m22 = z.z,
                m03 = pos.x, m13 = pos.y, m23 = pos.z, m33 = 1f
            };
        }

        public Vector3 MultiplyPoint3x4(Vector3 p) => new Vector3(
            m00 * p.x + m01 * p.y + m02 * p.z + m03,
            m10 * p.x + m11 * p.y + m12 * p.z + m13,
            m20 * p.x + m21 * p.y + m22 * p.z + m23);

        static float D(Matrix4x4 a, int row, Matrix4x4 b, int col) =>
            a[row, 0] * b[0, col] + a[row, 1] * b[1, col] + a[row, 2] * b[2, col] + a[row, 3] * b[3, col];

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) => new Matrix4x4
        {
            m00 = D(a, 0, b, 0), m10 = D(a, 1, b, 0), m20 = D(a, 2, b, 0), m30 = D(a, 3, b, 0),
            m01 = D(a, 0, b, 1), m11 = D(a, 1, b, 1), m21 = D(a, 2, b, 1), m31 = D(a, 3, b, 1),
            m02 = D(a, 0, b, 2), m12 = D(a, 1, b, 2), m22 = D(a, 2, b, 2), m32 = D(a, 3, b, 2),
            m03 = D(a, 0, b, 3), m13 = D(a, 1, b, 3), m23 = D(a, 2, b, 3), m33 = D(a, 3, b, 3)
        };
    }
}
