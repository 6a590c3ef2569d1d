// Stand-in for Unity's Quaternion: Euler angles in Unity's order (z, then x, then y), products and turning vectors.
namespace UnityEngine
{
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0f, 0f, 0f, 1f); } }

		static Quaternion AngleAxis (float degrees, float ax, float ay, float az)
		{
			double h = degrees * System.Math.PI / 360.0;
			float s = (float)System.Math.Sin (h);
			return new Quaternion (ax * s, ay * s, az * s, (float)System.Math.Cos (h));
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, 0f, 1f, 0f) * AngleAxis (x, 1f, 0f, 0f) * AngleAxis (z, 0f, 0f, 1f);
		}

		public static Quaternion Euler (Vector3 euler) { return Euler (euler.x, euler.y, euler.z); }

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			// v + 2w(u x v) + 2u x (u x v), u the vector part
			float cx = q.y * v.z - q.z * v.y, cy = q.z * v.x - q.x * v.z, cz = q.x * v.y - q.y * v.x;
			float dx = q.y * cz - q.z * cy, dy = q.z * cx - q.x * cz, dz = q.x * cy - q.y * cx;
			return new Vector3 (v.x + 2f * (q.w * cx + dx), v.y + 2f * (q.w * cy + dy), v.z + 2f * (q.w * cz + dz));
		}

		// The angles that Euler turns back into this rotation, each in [0, 360).
		public Vector3 eulerAngles {
			get {
				Vector3 right = this * new Vector3 (1f, 0f, 0f), up = this * new Vector3 (0f, 1f, 0f), fwd = this * new Vector3 (0f, 0f, 1f);
				double sx = -fwd.y;
				sx = sx > 1 ? 1 : sx < -1 ? -1 : sx;
				double ax = System.Math.Asin (sx), ay, az;
				if (System.Math.Abs (sx) < 0.99999) {
					ay = System.Math.Atan2 (fwd.x, fwd.z);
					az = System.Math.Atan2 (right.y, up.y);
				} else {
					ay = System.Math.Atan2 (-right.z, right.x);
					az = 0;
				}
				return new Vector3 (Degrees (ax), Degrees (ay), Degrees (az));
			}
		}

		static float Degrees (double radians)
		{
			double d = radians * 180.0 / System.Math.PI % 360.0;
			return (float)(d < 0 ? d + 360.0 : d);
		}
	}
}
