// Stand-in for Unity's math types: Mathf, Vector2, Vector3, Color and Random, with the members the scripts call.
namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = 3.14159265f;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Sin (float f) { return (float)System.Math.Sin (f); }
		public static float Cos (float f) { return (float)System.Math.Cos (f); }
		public static float Atan2 (float y, float x) { return (float)System.Math.Atan2 (y, x); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3 (1f, 1f, 1f); } }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public override string ToString () { return "(" + x.ToString ("0.00") + ", " + y.ToString ("0.00") + ", " + z.ToString ("0.00") + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1f, 1f, 1f, 1f); } }
	}

	// Unity's generator, seeded the same on each EngineLoop.Clear so that runs repeat.
	public static class Random
	{
		static System.Random gen = new System.Random (0);
		public static void InitState (int seed) { gen = new System.Random (seed); }
		// The upper bound is left out, as in Unity.
		public static int Range (int min, int max) { return max <= min ? min : gen.Next (min, max); }
		// Both bounds are in.
		public static float Range (float min, float max) { return min + (float)gen.NextDouble () * (max - min); }
	}
}
