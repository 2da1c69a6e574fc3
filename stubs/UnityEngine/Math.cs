// Stand-in for Unity's UnityEngine: vectors, quaternions (angles in degrees) and Random, carried by
// System.Numerics and System.Random.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }

        internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return N.Vector3.Distance(a.n, b.n);
        }

        public static float Dot(Vector3 lhs, Vector3 rhs)
        {
            return N.Vector3.Dot(lhs.n, rhs.n);
        }
    }

    public struct Quaternion
    {
        private const double Degrees = 180 / Math.PI;
        public float x, y, z, w;

        private Quaternion(N.Quaternion q)
        {
            x = q.X;
            y = q.Y;
            z = q.Z;
            w = q.W;
        }

        private N.Quaternion n { get { return new N.Quaternion(x, y, z, w); } }

        public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
        {
            return new Quaternion(lhs.n * rhs.n);
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            return new Quaternion(N.Quaternion.Inverse(rotation.n));
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.n), (float)(angle / Degrees)));
        }

        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            N.Vector3 from = N.Vector3.Normalize(fromDirection.n), to = N.Vector3.Normalize(toDirection.n);
            // Half the angle between the two, around their cross product.
            return new Quaternion(N.Quaternion.Normalize(new N.Quaternion(N.Vector3.Cross(from, to), 1 + N.Vector3.Dot(from, to))));
        }

        public void ToAngleAxis(out float angle, out Vector3 axis)
        {
            angle = (float)(2 * Math.Acos(Math.Clamp(w, -1, 1)) * Degrees);
            axis = new Vector3(N.Vector3.Normalize(new N.Vector3(x, y, z)));
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// From min up to max, max excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        /// <summary>
        /// NextDouble stays below 1, so max is left out here, unlike Unity, whose float Range
        /// includes max.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
