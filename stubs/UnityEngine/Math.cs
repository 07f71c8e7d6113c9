// Stand-in for the Unity engine's math types: vectors, rotations, colours and Mathf.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up
		{
			get { return new Vector3(0f, 1f, 0f); }
		}

		public static Vector3 right
		{
			get { return new Vector3(1f, 0f, 0f); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator /(Vector3 a, float d)
		{
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	// Held as Euler angles in degrees: the scripts only build rotations from them and read them back.
	public struct Quaternion
	{
		private Vector3 euler;

		public static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion { euler = euler };
		}

		/// <summary>
		/// Angles only come back wrapped into 0..360 (-90 gives 270); Unity derives them from the
		/// stored rotation and may report another equivalent set.
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return new Vector3(Repeat(euler.x), Repeat(euler.y), Repeat(euler.z)); }
		}

		private static float Repeat(float angle)
		{
			return angle - (float)Math.Floor(angle / 360f) * 360f;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}

		public static Color white
		{
			get { return new Color(1f, 1f, 1f); }
		}

		public static Color red
		{
			get { return new Color(1f, 0f, 0f); }
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		private static readonly int[] permutation = Permutation();

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		public static float Clamp(float value, float min, float max)
		{
			return Math.Min(Math.Max(value, min), max);
		}

		public static int Clamp(int value, int min, int max)
		{
			return Math.Min(Math.Max(value, min), max);
		}

		public static float Pow(float f, float p)
		{
			return (float)Math.Pow(f, p);
		}

		// Gradient (Perlin) noise in 0..1.
		public static float PerlinNoise(float x, float y)
		{
			// The permutation is shuffled with seed 0, so samples differ from Unity's noise at the
			// same point, though both stay near 0..1.
			int xi = (int)Math.Floor(x) & 255, yi = (int)Math.Floor(y) & 255;
			float xf = x - (float)Math.Floor(x), yf = y - (float)Math.Floor(y);
			float u = Fade(xf), v = Fade(yf);
			int a = permutation[xi] + yi, b = permutation[xi + 1] + yi;
			float bottom = Lerp(Gradient(permutation[a], xf, yf), Gradient(permutation[b], xf - 1f, yf), u);
			float top = Lerp(Gradient(permutation[a + 1], xf, yf - 1f), Gradient(permutation[b + 1], xf - 1f, yf - 1f), u);
			return (Lerp(bottom, top, v) + 1f) / 2f;
		}

		private static float Fade(float t)
		{
			return t * t * t * (t * (t * 6f - 15f) + 10f);
		}

		private static float Gradient(int hash, float x, float y)
		{
			return ((hash & 1) == 0 ? x : -x) + ((hash & 2) == 0 ? y : -y);
		}

		private static int[] Permutation()
		{
			int[] p = Enumerable.Range(0, 256).ToArray();
			new System.Random(0).Shuffle(p);
			return p.Concat(p).ToArray();
		}
	}
}
