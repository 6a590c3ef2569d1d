// Stand-in for Unity's Object: names, Instantiate (a copy of an object tree) and Destroy (at the end of the frame).
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int kazu;
		internal readonly int id = ++kazu;
		internal bool destroyed;
		public string name;

		// Copies the object with its children and components. Fields are copied, and those that point into the
		// copied tree point at the copies. The copy is named "name(Clone)"; its Awake runs now, its Start before
		// its first Update.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject moto = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Copy (moto, null, map);
			copy.name = moto.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (Object o in map.Values) {
				if (o is MonoBehaviour)
					Remap (o, map);
			}
			EngineLoop.AddTree (copy);
			return map [original];
		}

		static GameObject Copy (GameObject moto, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject ();
			copy.name = moto.name;
			copy.layer = moto.layer;
			copy.active = moto.active;
			map [moto] = copy;
			foreach (Component c in moto.components) {
				var k = (Component)c.MemberwiseClone ();
				k.gameObject = copy;
				k.Copied ();
				copy.components.Add (k);
				map [c] = k;
			}
			copy.transform.parentT = parent;
			if (parent != null)
				parent.children.Add (copy.transform);
			foreach (Transform child in moto.transform.children)
				Copy (child.gameObject, copy.transform, map);
			return copy;
		}

		static void Remap (Object o, Dictionary<Object, Object> map)
		{
			for (System.Type type = o.GetType (); type != typeof (MonoBehaviour); type = type.BaseType) {
				foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.GetValue (o) is Object value && map.TryGetValue (value, out Object copy))
						f.SetValue (o, copy);
				}
			}
		}

		// The object leaves at the end of the frame.
		public static void Destroy (Object obj)
		{
			EngineLoop.Destroy (obj as GameObject ?? ((Component)obj).gameObject);
		}

		// Components of type T on live, active objects, in creation order.
		public static T[] FindObjectsOfType<T> () where T : Component
		{
			return EngineLoop.FindAll<T> ();
		}
	}
}
