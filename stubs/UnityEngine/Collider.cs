// Stand-in for Unity's trigger colliders: each gives world bounds that EngineLoop compares once a frame.
namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;

		internal abstract void Bounds (out Vector3 min, out Vector3 max);

		// Encloses a box of the given size about center, turned and scaled as the object is.
		internal void BoxBounds (Vector3 size, out Vector3 min, out Vector3 max)
		{
			min = new Vector3 (float.MaxValue, float.MaxValue, float.MaxValue);
			max = new Vector3 (float.MinValue, float.MinValue, float.MinValue);
			for (int i = 0; i < 8; i++) {
				Vector3 p = transform.TransformPoint (center + new Vector3 (
					(i & 1) == 0 ? -size.x / 2 : size.x / 2, (i & 2) == 0 ? -size.y / 2 : size.y / 2, (i & 4) == 0 ? -size.z / 2 : size.z / 2));
				min = new Vector3 (System.Math.Min (min.x, p.x), System.Math.Min (min.y, p.y), System.Math.Min (min.z, p.z));
				max = new Vector3 (System.Math.Max (max.x, p.x), System.Math.Max (max.y, p.y), System.Math.Max (max.z, p.z));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override void Bounds (out Vector3 min, out Vector3 max) { BoxBounds (size, out min, out max); }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override void Bounds (out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			float r = radius * System.Math.Max (System.Math.Abs (s.x), System.Math.Max (System.Math.Abs (s.y), System.Math.Abs (s.z)));
			Vector3 c = transform.TransformPoint (center);
			min = c - new Vector3 (r, r, r);
			max = c + new Vector3 (r, r, r);
		}
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		// The axis the capsule lies along: 0 x, 1 y, 2 z.
		public int direction = 1;

		internal override void Bounds (out Vector3 min, out Vector3 max)
		{
			float d = 2 * radius, l = System.Math.Max (height, d);
			BoxBounds (new Vector3 (direction == 0 ? l : d, direction == 1 ? l : d, direction == 2 ? l : d), out min, out max);
		}
	}
}
