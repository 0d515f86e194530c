// Stand-in for the Unity engine's maths (UnityEngine): Vector3, Quaternion and Mathf as the game's
// scripts call them, the arithmetic handed to System.Numerics.
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        /// <summary>
        /// Any index but 0 or 1 gives z and nothing can be set, unlike Unity, which also allows
        /// setting and throws for an index outside 0 to 2.
        /// </summary>
        public float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;

        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
        public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
        public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;

        // Turns current toward target by at most maxRadiansDelta, its length by at most maxMagnitudeDelta.
        public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
        {
            N.Vector3 from = current, to = target;
            float length = from.Length() + Math.Clamp(to.Length() - from.Length(), -maxMagnitudeDelta, maxMagnitudeDelta);
            from = N.Vector3.Normalize(from);
            to = N.Vector3.Normalize(to);
            float angle = MathF.Acos(Math.Clamp(N.Vector3.Dot(from, to), -1f, 1f));
            if (angle <= maxRadiansDelta)
                return to * length;
            var axis = N.Vector3.Cross(from, to);
            axis = axis.LengthSquared() > 1e-12f ? N.Vector3.Normalize(axis) : N.Vector3.UnitY;
            return N.Vector3.Transform(from, N.Quaternion.CreateFromAxisAngle(axis, maxRadiansDelta)) * length;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        const float Radians = MathF.PI / 180;
        readonly N.Quaternion q;

        Quaternion(N.Quaternion q) => this.q = q;

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        // Turns z degrees around z, then x around x, then y around y.
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Radians, x * Radians, z * Radians));

        public static Quaternion LookRotation(Vector3 forward)
        {
            // A zero forward, or one straight up or down, leaves a zero vector to normalize and
            // gives NaN, unlike Unity, which returns the identity for a zero forward.
            var z = N.Vector3.Normalize(forward);
            var x = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, z));
            var y = N.Vector3.Cross(z, x);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(
                new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion Inverse(Quaternion rotation) => new Quaternion(N.Quaternion.Inverse(rotation.q));

        // Degrees from 0 to 360, in the order that Euler takes them.
        public Vector3 eulerAngles
        {
            get
            {
                var f = N.Vector3.Transform(N.Vector3.UnitZ, q);
                var right = N.Vector3.Transform(N.Vector3.UnitX, q);
                var up = N.Vector3.Transform(N.Vector3.UnitY, q);
                return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.Y, -1f, 1f))), Degrees(MathF.Atan2(f.X, f.Z)), Degrees(MathF.Atan2(right.Y, up.Y)));
            }
        }

        static float Degrees(float radians) => (radians / Radians % 360 + 360) % 360;

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
        public static Vector3 operator *(Quaternion rotation, Vector3 point) => N.Vector3.Transform(point, rotation.q);
    }

    public static class Mathf
    {
        public static float Round(float f) => MathF.Round(f);

        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        // Lerp along the shorter way round the circle.
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            return a + (delta > 180 ? delta - 360 : delta) * Math.Clamp(t, 0f, 1f);
        }
    }
}
