// Stand-in for the Unity engine (not Unity): vectors, the identity rotation, matrices, colours,
// Mathf and Random.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static Vector2 one { get { return new Vector2(1f, 1f); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	}

	public struct Quaternion
	{
		public float w;

		public static Quaternion identity { get { return new Quaternion { w = 1f }; } }
	}

	public struct Matrix4x4
	{
		// Row-major: m[row * 4 + column].
		private float[] m;

		public static Matrix4x4 identity
		{
			get { return new Matrix4x4 { m = new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 } }; }
		}

		public static Matrix4x4 Translate(Vector3 v)
		{
			Matrix4x4 result = identity;
			result.m[3] = v.x;
			result.m[7] = v.y;
			result.m[11] = v.z;
			return result;
		}

		public Vector3 MultiplyPoint(Vector3 p)
		{
			// A default Matrix4x4 with no array acts as the identity here, unlike Unity, where a
			// default matrix is all zeros.
			float[] a = m ?? identity.m;
			float w = a[12] * p.x + a[13] * p.y + a[14] * p.z + a[15];
			return new Vector3(
				a[0] * p.x + a[1] * p.y + a[2] * p.z + a[3],
				a[4] * p.x + a[5] * p.y + a[6] * p.z + a[7],
				a[8] * p.x + a[9] * p.y + a[10] * p.z + a[11]) / w;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp01(t);
		}

		public static float Clamp01(float value)
		{
			return value < 0f ? 0f : (value > 1f ? 1f : value);
		}

		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
	}

	/// <summary>
	/// The engine's global random generator; its state can be saved and restored.
	/// </summary>
	public static class Random
	{
		[Serializable]
		public struct State
		{
			internal uint s0;
		}

		private static State s_state = Seed(Environment.TickCount);

		public static State state
		{
			get { return s_state; }
			set { s_state = value; }
		}

		public static void InitState(int seed)
		{
			s_state = Seed(seed);
		}

		/// <summary>
		/// An int from min up to, but not including, max.
		/// </summary>
		public static int Range(int min, int max)
		{
			if (max <= min)
			{
				return min;
			}
			return min + (int)(Next() % (uint)(max - min));
		}

		private static State Seed(int seed)
		{
			return new State { s0 = (uint)seed * 2654435761u + 1u };
		}

		// xorshift32
		private static uint Next()
		{
			uint x = s_state.s0;
			x ^= x << 13;
			x ^= x >> 17;
			x ^= x << 5;
			s_state.s0 = x;
			return x;
		}
	}
}
