// Stand-in for Unity's GameObject: a name, a layer, a transform and components; Find looks among live, active objects.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		// The frame it was made in; it joins the trigger tests from the next frame, after its Start.
		internal int born = EngineLoop.frameCount;
		public int layer;

		internal GameObject () { }

		// As in Unity, typeof(RectTransform) among the types gives the object a RectTransform in place of its Transform.
		public GameObject (string name, params System.Type[] types)
		{
			this.name = name;
			Transform t = System.Array.IndexOf (types, typeof (RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			t.gameObject = this;
			components.Add (t);
			EngineLoop.AddTree (this);
			foreach (System.Type type in types) {
				if (type != typeof (RectTransform))
					Attach ((Component)System.Activator.CreateInstance (type));
			}
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) { active = value; }

		// The first component of type T or derived from it, else null.
		public T GetComponent<T> ()
		{
			foreach (Component c in components) {
				if (c is T found)
					return found;
			}
			return default (T);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T ();
			Attach (c);
			return c;
		}

		void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour m)
				EngineLoop.AddScript (m, activeInHierarchy);
		}

		public static GameObject Find (string name) { return EngineLoop.Find (name); }
	}
}
