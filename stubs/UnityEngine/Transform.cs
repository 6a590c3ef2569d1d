// Stand-in for Unity's Transform and RectTransform: local values relative to the parent, world values through it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal override void Copied ()
		{
			children = new List<Transform> ();
		}

		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.TransformPoint (localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * value; }
		}

		public Vector3 lossyScale {
			get { return parentT == null ? localScale : Vector3.Scale (parentT.lossyScale, localScale); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent {
			get { return parentT; }
			set {
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (parentT != null)
					parentT.children.Remove (this);
				parentT = value;
				if (value != null) {
					value.children.Add (this);
					Vector3 ps = value.lossyScale;
					s = new Vector3 (s.x / ps.x, s.y / ps.y, s.z / ps.z);
				}
				position = p;
				rotation = r;
				localScale = s;
			}
		}

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 q = localPosition + localRotation * Vector3.Scale (localScale, p);
			return parentT == null ? q : parentT.TransformPoint (q);
		}

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 q = Quaternion.Inverse (localRotation) * ((parentT == null ? p : parentT.InverseTransformPoint (p)) - localPosition);
			return new Vector3 (q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}

		// Moves along the object's own axes.
		public void Translate (float x, float y, float z)
		{
			position += rotation * new Vector3 (x, y, z);
		}

		// Turns about the object's own axes.
		public void Rotate (float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler (x, y, z);
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Only stored here; in Unity it also sets the rect's size relative to its anchors.
		/// </summary>
		public Vector2 sizeDelta;

		/// <summary>
		/// Here just the x and y of localPosition, with no anchors or pivot, unlike Unity, which
		/// measures it from the anchor reference point.
		/// </summary>
		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}
}
