// Stand-in of the Unity engine (not Unity): vectors, colours, rectangles and numbers.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public override string ToString () { return string.Format ("({0:0.0}, {1:0.0})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }

		public static Vector3 ClampMagnitude (Vector3 vector, float maxLength) {
			float length = vector.magnitude;
			return length > maxLength ? vector * (maxLength / length) : vector;
		}

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public override string ToString () { return string.Format ("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public static class Mathf {
		/// <summary>A half goes to the even number, as in Unity.</summary>
		public static float Round (float f) { return (float)Math.Round (f); }
	}

	public static class Random {
		internal static System.Random generator = new System.Random ();
		/// <summary>The upper bound is excluded.</summary>
		public static int Range (int min, int max) { return generator.Next (min, max); }
	}
}
