// Stand-in for the game engine's math types (UnityEngine): vectors, rotations, Mathf, Random, Color,
// LayerMask and Ray. System.Numerics does the rotation math; rotation order and handedness follow
// the engine (Euler applies z, then x, then y).
using System;
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized { get { float m = magnitude; return m > 0.00001f ? this / m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			return a + (b - a) * t;
		}

		public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }

		internal Num.Vector3 ToNum() { return new Num.Vector3(x, y, z); }

		internal static Vector3 FromNum(Num.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		Num.Quaternion ToNum() { return x == 0 && y == 0 && z == 0 && w == 0 ? Num.Quaternion.Identity : new Num.Quaternion(x, y, z, w); }

		static Quaternion FromNum(Num.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

		static Num.Quaternion Axis(Num.Vector3 axis, float degrees) { return Num.Quaternion.CreateFromAxisAngle(axis, degrees * (float)Math.PI / 180f); }

		public static Quaternion Euler(float x, float y, float z)
		{
			return FromNum(Axis(Num.Vector3.UnitY, y) * Axis(Num.Vector3.UnitX, x) * Axis(Num.Vector3.UnitZ, z));
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
				float ex = (float)(Math.Asin(Mathf.Clamp(-f.y, -1f, 1f)) * 180 / Math.PI);
				float ey = (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI);
				float ez = (float)(Math.Atan2(r.y, u.y) * 180 / Math.PI);
				return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
			}
			set { this = Euler(value); }
		}

		static float Wrap(float angle)
		{
			angle %= 360f;
			if (angle < 0)
				angle += 360f;
			return angle > 359.9995f ? 0 : angle;
		}

		// Looks along forward with the world up.
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			if (f.magnitude == 0)
				return identity;
			float pitch = (float)(Math.Asin(Mathf.Clamp(-f.y, -1f, 1f)) * 180 / Math.PI);
			float yaw = (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI);
			return Euler(pitch, yaw, 0);
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			return FromNum(Num.Quaternion.Normalize(Num.Quaternion.Lerp(a.ToNum(), b.ToNum(), Mathf.Clamp(t, 0f, 1f))));
		}

		public static Quaternion Inverse(Quaternion q) { return FromNum(Num.Quaternion.Inverse(q.ToNum())); }

		public static Quaternion operator *(Quaternion a, Quaternion b) { return FromNum(a.ToNum() * b.ToNum()); }

		public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.FromNum(Num.Vector3.Transform(v.ToNum(), q.ToNum())); }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Random
	{
		/// <summary>
		/// Starts from seed 1, so every run draws the same numbers unless InitState is called,
		/// unlike Unity, which seeds its generator differently at each start.
		/// </summary>
		static System.Random generator = new System.Random(1);

		public static void InitState(int seed) { generator = new System.Random(seed); }

		// The maximum is left out.
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

		// Both ends are included.
		public static float Range(float min, float max) { return min + (float)(generator.Next(0, 1000001) / 1000000.0) * (max - min); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }

		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }

		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}
}
