// Stand-in of the Unity engine (UnityEngine), written from the scripts' calls: vectors, rotations and
// maths, handed on to System.Numerics. Angles are in degrees, as in Unity.
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 up { get { return new Vector2(0, 1); } }
        public static Vector2 right { get { return new Vector2(1, 0); } }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public override string ToString() { return string.Format("({0:F2}, {1:F2})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static float Distance(Vector3 a, Vector3 b) { return N.Vector3.Distance(a, b); }

        public static implicit operator N.Vector3(Vector3 v) { return new N.Vector3(v.x, v.y, v.z); }
        public static implicit operator Vector3(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>Z first, then X, then Y, as Unity turns.</summary>
        public static Quaternion Euler(Vector3 euler)
        {
            return N.Quaternion.CreateFromYawPitchRoll(euler.y * Mathf.Deg2Rad, euler.x * Mathf.Deg2Rad, euler.z * Mathf.Deg2Rad);
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            return N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * Mathf.Deg2Rad);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return N.Quaternion.Multiply(a, b); }
        public static Vector3 operator *(Quaternion q, Vector3 v) { return N.Vector3.Transform(v, q); }

        /// <summary>The angles Euler takes back to this rotation, each 0 to 360.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                float ex = Mathf.Asin(Clamp(-2 * (y * z - w * x)));
                float ey = Mathf.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                float ez = Mathf.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Clamp(float v) { return System.Math.Clamp(v, -1f, 1f); }

        static float Degrees(float radians)
        {
            float d = (radians * Mathf.Rad2Deg) % 360f;
            return d < 0 ? d + 360f : d;
        }

        public static implicit operator N.Quaternion(Quaternion q) { return new N.Quaternion(q.x, q.y, q.z, q.w); }
        public static implicit operator Quaternion(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
    }

    public static class Mathf
    {
        public const float PI = (float)System.Math.PI;
        public const float Rad2Deg = 180f / PI;
        internal const float Deg2Rad = PI / 180f;

        public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }
        public static float Sin(float f) { return (float)System.Math.Sin(f); }
        public static float Cos(float f) { return (float)System.Math.Cos(f); }
        public static float Abs(float f) { return System.Math.Abs(f); }
        internal static float Asin(float f) { return (float)System.Math.Asin(f); }
    }

    /// <summary>
    /// deltaTime here is always a sixtieth of a second, however long a frame takes, unlike Unity,
    /// where it is the measured time of the last frame.
    /// </summary>
    public static class Time
    {
        /// <summary>One frame: a sixtieth of a second.</summary>
        public static float deltaTime { get { return 1f / 60f; } }

        /// <summary>Game time, in frames stepped, for clips and waits.</summary>
        internal static int frame;

        /// <summary>The frames that pass before seconds of game time have, one at least.</summary>
        internal static int Frames(float seconds) { return System.Math.Max(1, (int)System.Math.Ceiling(seconds / deltaTime - 0.001)); }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes straight to standard output, where Unity's Debug.Log goes to the editor console
        /// and the player log.
        /// </summary>
        public static void Log(object message) { System.Console.WriteLine(message); }
    }
}
