// Stand-in for Unity's engine (UnityEngine): its value types, attributes, logging and randomness.
using System;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b) {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0);
        public static Color blue => new Color(0, 0, 1);
        /// <summary>
        /// Colors are compared field by field for exact equality here, while Unity's Color ==
        /// allows a tiny tolerance.
        /// </summary>
        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);

        /// <summary>
        /// t is not clamped in this stub, unlike Unity's Color.Lerp, which clamps it to 0..1.
        /// </summary>
        public static Color Lerp(Color x, Color y, float t) {
            return new Color(x.r * (1 - t) + y.r * t, x.g * (1 - t) + y.g * t, x.b * (1 - t) + y.b * t, x.a * (1 - t) + y.a * t);
        }
    }

    public struct Bounds {
        public Vector3 size;
    }

    public struct LayerMask {
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Editor drawing; nothing is drawn outside the editor.
    /// </summary>
    public static class Gizmos {
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius) {
        }

        public static void DrawWireCube(Vector3 center, Vector3 size) {
        }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// From min up to max, max left out.
        /// </summary>
        public static int Range(int min, int max) => random.Next(min, max);

        public static Vector3 insideUnitSphere {
            get {
                Vector3 v;
                do {
                    v = new Vector3(Unit(), Unit(), Unit());
                } while (Vector3.Distance(v, new Vector3()) > 1);
                return v;
            }
        }

        static float Unit() => (float)random.NextDouble() * 2 - 1;
    }

    public class RangeAttribute : Attribute {
        /// <summary>
        /// The bounds are dropped in this stub, while Unity keeps them in the attribute's min and
        /// max fields.
        /// </summary>
        public RangeAttribute(float min, float max) {
        }
    }

    public class HideInInspectorAttribute : Attribute {
    }
}
