// Stand-in for Unity's engine, not Unity's code: the vector, rotation, rectangle and colour types the
// scripts use. Angles are in degrees; y is up and a turn about y moves z toward x.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        internal float magnitude => MathF.Sqrt(Dot(this, this));

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        /// <summary>Equal when less than 0.00001 apart, as Unity compared them.</summary>
        public static bool operator ==(Vector3 a, Vector3 b) => Dot(a - b, a - b) < 1e-10f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();

        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        internal static Vector3 Cross(Vector3 a, Vector3 b) =>
            new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var way = target - current;
            float length = way.magnitude;
            return length <= maxDistanceDelta || length == 0 ? target : current + way * (maxDistanceDelta / length);
        }
        public static Vector3 Reflect(Vector3 inDirection, Vector3 inNormal) =>
            inDirection - inNormal * (2 * Dot(inDirection, inNormal));
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        internal Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        static Quaternion Turn(float degrees, float ax, float ay, float az)
        {
            float half = degrees * MathF.PI / 360f, s = MathF.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(half));
        }
        /// <summary>Turns about z, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z) => Turn(y, 0, 1, 0) * Turn(x, 1, 0, 0) * Turn(z, 0, 0, 1);

        public Vector3 eulerAngles
        {
            get
            {
                float sinX = Math.Clamp(2 * (x * w - y * z), -1f, 1f), ex = MathF.Asin(sinX), ey, ez = 0;
                if (MathF.Abs(sinX) < 0.9999f)
                {
                    ey = MathF.Atan2(2 * (x * z + y * w), 1 - 2 * (x * x + y * y));
                    ez = MathF.Atan2(2 * (x * y + z * w), 1 - 2 * (x * x + z * z));
                }
                else ey = MathF.Atan2(2 * (y * w - x * z), 1 - 2 * (y * y + z * z));
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }
        static float Degrees(float radians)
        {
            float d = radians * 180f / MathF.PI;
            return d < 0 ? d + 360 : d;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var axis = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(axis, v) * 2;
            return v + t * q.w + Vector3.Cross(axis, t);
        }

        internal Quaternion Normalized()
        {
            float n = MathF.Sqrt(x * x + y * y + z * z + w * w);
            return n == 0 ? identity : new Quaternion(x / n, y / n, z / n, w / n);
        }
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
            float ka = 1 - t, kb = t;
            if (dot < 0.9995f)
            {
                float angle = MathF.Acos(dot), sin = MathF.Sin(angle);
                ka = MathF.Sin(ka * angle) / sin;
                kb = MathF.Sin(t * angle) / sin;
            }
            return new Quaternion(a.x * ka + b.x * kb, a.y * ka + b.y * kb, a.z * ka + b.z * kb, a.w * ka + b.w * kb).Normalized();
        }
        /// <summary>Faces forward with y up; a zero direction gives identity.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            float length = forward.magnitude;
            // A near-zero direction gives identity here without a word. Unity also returns
            // identity but logs that the look rotation viewing vector is zero.
            if (length < 1e-6f) return identity;
            return Euler(Degrees(MathF.Asin(-forward.y / length)), Degrees(MathF.Atan2(forward.x, forward.z)), 0);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        internal bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
    }

    public struct Color
    {
        public float r, g, b, a;
        internal Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color green => new Color(0, 1, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);
    }
}
