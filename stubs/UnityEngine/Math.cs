// Stand-in for Unity's math types: vectors, quaternions, colours, Mathf and Random, with only the
// members that the game's scripts call.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp (t, 0, 1); }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		internal static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Quaternion {
		internal const float degrees = 57.29578f;
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// Unity's order: a rotation about z, then about x, then about y; angles in degrees.
		public static Quaternion Euler (float x, float y, float z) {
			float h = 0.5f / degrees;
			Quaternion qx = new Quaternion (MathF.Sin (x * h), 0, 0, MathF.Cos (x * h));
			Quaternion qy = new Quaternion (0, MathF.Sin (y * h), 0, MathF.Cos (y * h));
			Quaternion qz = new Quaternion (0, 0, MathF.Sin (z * h), MathF.Cos (z * h));
			return qy * qx * qz;
		}
		public Vector3 eulerAngles {
			get {
				float ex = MathF.Asin (Math.Clamp (2 * (w * x - y * z), -1f, 1f));
				float ey = MathF.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = MathF.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 ((ex * degrees + 360) % 360, (ey * degrees + 360) % 360, (ez * degrees + 360) % 360);
			}
		}
		internal static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp (t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			float sign = dot < 0 ? -1 : 1, wa = 1 - t, wb = t * sign;
			if (dot * sign < 0.9995f) {
				float angle = MathF.Acos (dot * sign), sin = MathF.Sin (angle);
				wa = MathF.Sin (wa * angle) / sin;
				wb = MathF.Sin (t * angle) / sin * sign;
			}
			Quaternion r = new Quaternion (wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			float n = MathF.Sqrt (r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
			return new Quaternion (r.x / n, r.y / n, r.z / n, r.w / n);
		}
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp (t, 0, 1); }
		public static float InverseLerp (float a, float b, float value) { return a == b ? 0 : Clamp ((value - a) / (b - a), 0, 1); }
	}

	public static class Random {
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) { return min < max ? random.Next (min, max) : min; }
		/// <summary>
		/// NextDouble never returns 1, so max itself is never returned here, whereas Unity's float
		/// Range includes max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color yellow { get { return new Color (1, 0.92156863f, 0.015686275f, 1); } }
		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color operator * (Color p, Color q) { return new Color (p.r * q.r, p.g * q.g, p.b * q.b, p.a * q.a); }
		public static Color LerpUnclamped (Color p, Color q, float t) {
			return new Color (p.r + (q.r - p.r) * t, p.g + (q.g - p.g) * t, p.b + (q.b - p.b) * t, p.a + (q.a - p.a) * t);
		}
	}

	public struct Color32 {
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color (Color32 c) { return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}
}
