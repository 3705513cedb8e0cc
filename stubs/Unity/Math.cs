// Stands in for Unity's engine: vectors, rotations, colours and random values.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => default;
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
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

		public static Vector3 zero => default;
		public static Vector3 one => new Vector3 (1, 1, 1);
		public float magnitude => (float)System.Math.Sqrt (x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	}

	// The stand-in keeps a rotation as its Euler angles, in degrees from 0 to 360; the game turns about z alone.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (Mathf.Repeat (x, 360), Mathf.Repeat (y, 360), Mathf.Repeat (z, 360)) };
		}

		// Turns each angle the short way round.
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			Vector3 from = a.eulerAngles, turn = b.eulerAngles - from;
			t = System.Math.Clamp (t, 0, 1);
			return Euler (from.x + Half (turn.x) * t, from.y + Half (turn.y) * t, from.z + Half (turn.z) * t);
		}

		static float Half (float angle) => Mathf.Repeat (angle + 180, 360) - 180;
	}

	public static class Mathf
	{
		public static float Abs (float f) => System.Math.Abs (f);
		public static float Repeat (float t, float length) => t - (float)System.Math.Floor (t / length) * length;
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static float value => (float)random.NextDouble ();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color (1, 1, 1, 1);
	}
}
