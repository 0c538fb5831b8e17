// Stand-in for the Unity engine's value types and maths: only the members the game calls.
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

		public static Vector3 forward => new Vector3 (0, 0, 1);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion ();
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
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

		public static Color black => new Color (0, 0, 0, 1);
	}

	public static class Mathf
	{
		public static int RoundToInt (float f) => (int)System.Math.Round (f);

		public static int CeilToInt (float f) => (int)System.Math.Ceiling (f);

		public static float Lerp (float a, float b, float t) => a + (b - a) * System.Math.Clamp (t, 0f, 1f);
	}

	/// <summary>Seeded the same at every start, so a run repeats.</summary>
	public static class Random
	{
		internal static System.Random generator = new System.Random (1);

		public static int Range (int min, int max) => generator.Next (min, max);

		/// <summary>
		/// NextDouble is always below 1, so max is never returned. Unity's float Range can return
		/// max.
		/// </summary>
		public static float Range (float min, float max) => min + (float)generator.NextDouble () * (max - min);
	}
}
