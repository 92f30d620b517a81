// Stand-in for UnityEngine's Random: a seedable xorshift128 generator with Unity's ranges.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static uint s0, s1, s2, s3;

        static Random() { InitState(Environment.TickCount); }

        public static void InitState(int seed)
        {
            s0 = (uint)seed;
            s1 = s0 * 1812433253u + 1u;
            s2 = s1 * 1812433253u + 1u;
            s3 = s2 * 1812433253u + 1u;
        }

        static uint Next()
        {
            uint t = s0 ^ (s0 << 11);
            s0 = s1;
            s1 = s2;
            s2 = s3;
            s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
            return s3;
        }

        public static float value => (Next() & 0x7FFFFFu) / 8388607f;

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive > minInclusive)
                return (int)(minInclusive + Next() % (uint)((long)maxExclusive - minInclusive));
            if (maxExclusive < minInclusive)
                return (int)(minInclusive - Next() % (uint)((long)minInclusive - maxExclusive));
            return minInclusive;
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                float z = Range(-1f, 1f);
                float angle = Range(0f, 2f * MathF.PI);
                float r = MathF.Sqrt(1f - z * z);
                return new Vector3(r * MathF.Cos(angle), r * MathF.Sin(angle), z);
            }
        }

        public static Vector3 insideUnitSphere => onUnitSphere * MathF.Cbrt(value);
    }
}
