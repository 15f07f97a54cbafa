// Stand-in for the Unity engine's Random.
using System;

namespace UnityEngine
{
    // A seedable xorshift128 generator shared by the whole program. It starts from a time-based
    // seed; InitState makes the sequence repeatable.
    public static class Random
    {
        private static uint s0;
        private static uint s1;
        private static uint s2;
        private static uint s3;

        static Random()
        {
            InitState(Environment.TickCount ^ (int)DateTime.Now.Ticks);
        }

        public static void InitState(int seed)
        {
            s0 = (uint)seed;
            s1 = s0 * 1812433253u + 1u;
            s2 = s1 * 1812433253u + 1u;
            s3 = s2 * 1812433253u + 1u;
        }

        private static uint Next()
        {
            uint t = s0 ^ (s0 << 11);
            s0 = s1;
            s1 = s2;
            s2 = s3;
            s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
            return s3;
        }

        // 0..1, both ends included.
        public static float value
        {
            get { return (Next() & 0x007FFFFFu) / 8388607f; }
        }

        // min..max, both ends included.
        public static float Range(float minInclusive, float maxInclusive)
        {
            float t = value;
            return minInclusive + (maxInclusive - minInclusive) * t;
        }

        // min up to but not including max; min when they are equal. With min above max the result
        // is in (max, min].
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive < maxExclusive)
            {
                uint span = (uint)((long)maxExclusive - minInclusive);
                return (int)(minInclusive + (long)(Next() % span));
            }
            if (minInclusive > maxExclusive)
            {
                uint span = (uint)((long)minInclusive - maxExclusive);
                return (int)(minInclusive - (long)(Next() % span));
            }
            return minInclusive;
        }

        // A point on the sphere of radius 1, evenly spread.
        public static Vector3 onUnitSphere
        {
            get
            {
                float z = Range(-1f, 1f);
                float angle = Range(0f, 2f * Mathf.PI);
                float radius = (float)Math.Sqrt(Math.Max(0f, 1f - z * z));
                return new Vector3(radius * (float)Math.Cos(angle), radius * (float)Math.Sin(angle), z);
            }
        }

        // A point inside the ball of radius 1, evenly spread.
        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 direction = onUnitSphere;
                return direction * (float)Math.Pow(value, 1.0 / 3.0);
            }
        }
    }
}
