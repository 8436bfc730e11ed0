// Stand-in for the engine's value types and maths (Vector2, Vector3, Color, Mathf, Random),
// written from the scripts' calls; System.Numerics does the vector maths.
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		/// <summary>
		/// A zero vector gives NaN here, unlike Unity, which returns zero.
		/// </summary>
		public Vector3 normalized { get { return Num.Vector3.Normalize(this); } }

		public static implicit operator Num.Vector3(Vector3 v) { return new Num.Vector3(v.x, v.y, v.z); }
		public static implicit operator Vector3(Num.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return (Num.Vector3)a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return (Num.Vector3)a / d; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }

		public static Color Lerp(Color from, Color to, float t)
		{
			// t is not clamped, unlike Unity's Color.Lerp, which clamps it to 0 to 1.
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}

	public static class Mathf
	{
		// Goes from 0 up to length and back down as t grows.
		public static float PingPong(float t, float length)
		{
			return length - System.Math.Abs(t % (2 * length) - length);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}
}
