// Stand-in for the Unity 4 engine (UnityEngine): vectors, rotations, colours, rectangles, Mathf and
// Random, plain and only as far as the game's scripts use them.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize() { this = normalized; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		/// <summary>
		/// Prints two decimals, whereas Unity's Vector3.ToString prints one, so logged text differs
		/// from Unity's.
		/// </summary>
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	/// <summary>Rotations with Unity's Euler order: z first, then x, then y.</summary>
	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion Os(Vector3 os, float stopnie) {
			float p = stopnie * Mathf.Deg2Rad / 2, s = (float)Math.Sin(p);
			return new Quaternion(os.x * s, os.y * s, os.z * s, (float)Math.Cos(p));
		}
		public static Quaternion Euler(float x, float y, float z) {
			return Os(Vector3.up, y) * Os(Vector3.right, x) * Os(Vector3.forward, z);
		}
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

		public Vector3 eulerAngles {
			get {
				float m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				float ex = (float)Math.Asin(Mathf.Clamp(-m12, -1, 1)), ey = (float)Math.Atan2(m02, m22), ez = (float)Math.Atan2(m10, m11);
				return new Vector3(Kat(ex), Kat(ey), Kat(ez));
			}
		}
		static float Kat(float rad) { float d = rad * Mathf.Rad2Deg % 360; if (d < 0) d += 360; return d >= 359.9995f ? 0 : d; }

		public static Quaternion LookRotation(Vector3 forward) {
			Vector3 f = forward.normalized;
			float yaw = (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg;
			float pitch = -(float)Math.Asin(Mathf.Clamp(f.y, -1, 1)) * Mathf.Rad2Deg;
			return Euler(pitch, yaw, 0);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (cos < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); cos = -cos; }
			float ka, kb;
			if (cos > 0.9995f) { ka = 1 - t; kb = t; }
			else {
				float kat = (float)Math.Acos(cos), sin = (float)Math.Sin(kat);
				ka = (float)Math.Sin((1 - t) * kat) / sin; kb = (float)Math.Sin(t * kat) / sin;
			}
			Quaternion q = new Quaternion(a.x * ka + b.x * kb, a.y * ka + b.y * kb, a.z * ka + b.z * kb, a.w * ka + b.w * kb);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
		/// <summary>
		/// Prints the Euler angles, whereas Unity's Quaternion.ToString prints the four components
		/// x, y, z and w.
		/// </summary>
		public override string ToString() { return eulerAngles.ToString(); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		/// <summary>
		/// Prints two decimals, whereas Unity prints three.
		/// </summary>
		public override string ToString() { return string.Format("RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return string.Format("({0:0},{1:0} {2:0}x{3:0})", x, y, width, height); }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0, 1); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	/// <summary>Seedable through seed; the host sets it from --seed.</summary>
	public static class Random {
		static System.Random los = new System.Random();
		/// <summary>
		/// Write-only here, unlike Unity's seed, which can also be read. It makes a new
		/// System.Random, so a given seed gives other numbers than in Unity.
		/// </summary>
		public static int seed { set { los = new System.Random(value); } }
		/// <summary>
		/// NextDouble is below 1, so max itself never comes out, unlike Unity's float Range, which
		/// can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (max - min) * (float)los.NextDouble(); }
		public static int Range(int min, int max) { return max <= min ? min : los.Next(min, max); }
	}
}
