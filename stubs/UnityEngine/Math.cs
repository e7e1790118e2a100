// Stands in for the Unity engine: the vectors, rotations, colours and maths that the scripts of src/ use.
using System;

namespace UnityEngine
{
    public record struct Vector2(float x, float y);

    public record struct Rect(float width, float height);

    public record struct Color(float r, float g, float b, float a);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        internal float magnitude => MathF.Sqrt(Dot(this, this));
        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        // Turns the direction of current toward target by at most maxRadiansDelta; its length moves
        // toward target's by at most maxMagnitudeDelta.
        public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
        {
            float from = current.magnitude, to = target.magnitude;
            if (from == 0 || to == 0) return MoveTowards(current, target, maxMagnitudeDelta);
            Vector3 a = current * (1 / from), b = target * (1 / to);
            float angle = MathF.Acos(Mathf.Clamp(Dot(a, b), -1, 1));
            Vector3 direction = angle <= maxRadiansDelta ? b
                : (a * MathF.Sin(angle - maxRadiansDelta) + b * MathF.Sin(maxRadiansDelta)) * (1 / MathF.Sin(angle));
            return direction * (from + Mathf.Clamp(to - from, -maxMagnitudeDelta, maxMagnitudeDelta));
        }
    }

    public record struct Quaternion(float x, float y, float z, float w)
    {
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }

        // Degrees, turned about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            float h = Mathf.PI / 360;
            return new Quaternion(0, MathF.Sin(y * h), 0, MathF.Cos(y * h))
                * new Quaternion(MathF.Sin(x * h), 0, 0, MathF.Cos(x * h))
                * new Quaternion(0, 0, MathF.Sin(z * h), MathF.Cos(z * h));
        }

        // The angles that Euler takes to make this rotation, each in 0..360 degrees.
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 forward = this * new Vector3(0, 0, 1), right = this * new Vector3(1, 0, 0), up = this * new Vector3(0, 1, 0);
                float degrees = 180 / Mathf.PI;
                return new Vector3(Wrap(-MathF.Asin(Mathf.Clamp(forward.y, -1, 1)) * degrees), Wrap(MathF.Atan2(forward.x, forward.z) * degrees),
                    Wrap(MathF.Atan2(right.y, up.y) * degrees));
            }
        }

        static float Wrap(float degrees) => (degrees + 360) % 360;

        // The rotation whose forward is the given direction, with no roll.
        public static Quaternion LookRotation(Vector3 forward)
        {
            float length = forward.magnitude;
            if (length == 0) return new Quaternion(0, 0, 0, 1);
            float degrees = 180 / Mathf.PI;
            return Euler(-MathF.Asin(forward.y / length) * degrees, MathF.Atan2(forward.x, forward.z) * degrees, 0);
        }
    }

    public static class Mathf
    {
        public const float PI = MathF.PI;
        public static float Max(float a, float b) => Math.Max(a, b);
        public static int Max(params int[] values) => System.Linq.Enumerable.Max(values);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float Sin(float f) => MathF.Sin(f);
        public static float Abs(float f) => Math.Abs(f);
    }
}
