// Stand-in for the Unity engine's value types and maths: vectors, rotations, rays, Mathf and Random.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

		public float magnitude { get { return (float) Math.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized { get { return magnitude > 1e-5f ? this / magnitude : zero; } }

		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		/// <summary>
		/// Compares exactly, unlike Unity, whose == counts vectors a tiny distance apart as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }

		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals (object other) { return other is Vector3 && this == (Vector3) other; }

		public override int GetHashCode () { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

		public override string ToString ()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	/// <summary>
	/// A rotation held as its Euler angles in degrees.
	/// </summary>
	public struct Quaternion
	{
		/// <summary>
		/// Angles stay as set and may be negative, unlike Unity, whose eulerAngles read back
		/// between 0 and 360.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion LookRotation (Vector3 forward)
		{
			double flat = Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return new Quaternion { eulerAngles = new Vector3((float) (-Math.Atan2(forward.y, flat) * 180 / Math.PI), (float) (Math.Atan2(forward.x, forward.z) * 180 / Math.PI), 0f) };
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Mathf
	{
		public static int FloorToInt (float f) { return (int) Math.Floor(f); }

		public static int CeilToInt (float f) { return (int) Math.Ceiling(f); }

		public static float Abs (float f) { return Math.Abs(f); }

		public static int Min (int a, int b) { return Math.Min(a, b); }
	}

	/// <summary>
	/// Seeded once, so runs repeat.
	/// </summary>
	public static class Random
	{
		internal static System.Random generator = new System.Random(1);

		public static int Range (int min, int max) { return generator.Next(min, max); }

		/// <summary>
		/// Never returns max, since NextDouble is below 1, unlike Unity's float Range, which
		/// includes max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float) generator.NextDouble() * (max - min); }
	}
}
