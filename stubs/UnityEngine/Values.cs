// Stand-in for the engine (namespace UnityEngine), not the engine itself: value types and enums.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		/// <summary>
		/// Any index other than 0 or 1 gives z here, while Unity's indexer is public and throws for
		/// an index outside 0 to 2.
		/// </summary>
		internal float this [int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public void Normalize () {
			float m = magnitude;
			this = m > 1E-05f ? this / m : zero;
		}
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public override string ToString () { return "(" + x.ToString ("0.00") + ", " + y.ToString ("0.00") + ", " + z.ToString ("0.00") + ")"; }
	}

	// Only turns about z are made, since the game plays in the x/y plane.
	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }
		// z in [0, 360).
		public Vector3 eulerAngles {
			get {
				float degrees = (float)((Math.Atan2 (z, w) * 360 / Math.PI % 360 + 360) % 360);
				return new Vector3 (0, 0, degrees < 360 ? degrees : 0);
			}
		}

		internal static Quaternion AroundZ (float degrees) {
			double half = degrees * Math.PI / 360;
			return new Quaternion (0, 0, (float)Math.Sin (half), (float)Math.Cos (half));
		}
		/// <summary>
		/// Only the turn about z, read back through eulerAngles, is applied, so the quaternion's x
		/// and y are ignored, unlike Unity, which rotates by the whole quaternion.
		/// </summary>
		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			double a = rotation.eulerAngles.z * Math.PI / 180, c = Math.Cos (a), s = Math.Sin (a);
			return new Vector3 ((float)(point.x * c - point.y * s), (float)(point.x * s + point.y * c), point.z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color grey { get { return new Color (0.5f, 0.5f, 0.5f, 1); } }
		public static Color gray { get { return grey; } }
		public static Color yellow { get { return new Color (1, 0.92f, 0.016f, 1); } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString () { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
		public Vector3 GetPoint (float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit {
		/// <summary>
		/// These are separate fields to set one by one, while Unity reads rigidbody and transform
		/// from the hit collider.
		/// </summary>
		public Collider collider;
		public Rigidbody rigidbody;
		public Transform transform;
		public float distance;
	}

	public static class Mathf {
		public static int RoundToInt (float f) { return (int)Math.Round (f); }
	}

	[Flags]
	public enum RigidbodyConstraints {
		FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112
	}

	public enum PlayMode { StopAll }

	public enum Space { World }

	public enum PrimitiveType { Sphere }

	public enum KeyCode { S, LeftArrow, RightArrow }
}
