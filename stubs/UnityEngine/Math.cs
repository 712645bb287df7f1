// Stand-in for Unity's engine (UnityEngine): the value types and math helpers the scripts use
// (Vector3, Vector4, Quaternion, Color, Mathf, Random, Ray, RaycastHit), with Unity's conventions:
// clamped lerps, approximate equality, Euler angles applied Z, then X, then Y.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Plain structs with Unity's member names for vectors, quaternions, colours and rays, computed
    /// in single or double precision; most members that exist here follow Unity's behaviour, apart
    /// from the points noted below.
    /// </summary>
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    /// <summary>
    /// Unlike Unity's Quaternion, no == operator or Equals override is defined here, so the
    /// inherited Equals compares the four fields exactly rather than by dot product within a
    /// tolerance.
    /// </summary>
    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float m = axis.magnitude;
            if (m < 1e-9f) return identity;
            double h = angle * Math.PI / 360.0;
            float s = (float)Math.Sin(h) / m;
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
        }

        // Unity applies the Z turn first, then X, then Y.
        public static Quaternion Euler(Vector3 e)
        {
            return AngleAxis(e.y, new Vector3(0, 1, 0)) * AngleAxis(e.x, new Vector3(1, 0, 0)) * AngleAxis(e.z, new Vector3(0, 0, 1));
        }


        public Vector3 eulerAngles
        {
            get
            {
                // Elements of the rotation matrix R = Ry * Rx * Rz.
                double m12 = 2 * (y * z - w * x);
                double m02 = 2 * (x * z + w * y);
                double m22 = 1 - 2 * (x * x + y * y);
                double m10 = 2 * (x * y + w * z);
                double m11 = 1 - 2 * (x * x + z * z);
                double ax = Math.Asin(Math.Max(-1, Math.Min(1, -m12)));
                double ay, az;
                if (Math.Abs(m12) < 0.999999)
                {
                    ay = Math.Atan2(m02, m22);
                    az = Math.Atan2(m10, m11);
                }
                else
                {
                    double m00 = 1 - 2 * (y * y + z * z);
                    double m20 = 2 * (x * z - w * y);
                    ay = Math.Atan2(-m20, m00);
                    az = 0;
                }
                return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
            }
            set { this = Euler(value); }
        }

        static float Degrees(double rad)
        {
            double g = rad * 180.0 / Math.PI;
            if (g < 0) g += 360;
            if (g >= 360) g -= 360;
            return (float)g;
        }

        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            if (Dot(a, b) < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            Quaternion r = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
            float n = (float)Math.Sqrt(Dot(r, r));
            return n < 1e-9f ? identity : new Quaternion(r.x / n, r.y / n, r.z / n, r.w / n);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }

        public override string ToString() { return eulerAngles.ToString(); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f, 1); } }

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public static bool operator ==(Color a, Color b)
        {
            float dr = a.r - b.r, dg = a.g - b.g, db = a.b - b.b, da = a.a - b.a;
            return dr * dr + dg * dg + db * db + da * da < 1e-10f;
        }
        public static bool operator !=(Color a, Color b) { return !(a == b); }
        public override bool Equals(object o) { return o is Color && this == (Color)o; }
        public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() << 2 ^ b.GetHashCode() >> 2 ^ a.GetHashCode() >> 1; }
        public override string ToString() { return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")"; }
    }

    public static class Mathf
    {
        public static float Clamp01(float v) { return v < 0 ? 0 : (v > 1 ? 1 : v); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, so every run draws the same sequence, unlike Unity, which seeds its
        /// generator differently at each start.
        /// </summary>
        internal static System.Random generator = new System.Random(0);

        // The maximum is excluded.
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

        // Both ends are included.
        public static float Range(float min, float max) { return min + (float)(generator.Next(0, 1 << 24) / (double)((1 << 24) - 1)) * (max - min); }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        /// <summary>
        /// Always the collider's transform in this stub; Unity gives the transform of the attached
        /// rigidbody when there is one.
        /// </summary>
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public float distance { get; internal set; }
    }
}
