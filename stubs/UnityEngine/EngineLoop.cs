// Stand-in for Unity's player loop: keeps the live objects and runs one frame at a time for the host.
// A frame: Start for new scripts, Update for each enabled script of an active object in creation order, then
// trigger messages (for objects made before this frame), then the objects destroyed in the frame leave.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		static List<GameObject> objects = new List<GameObject> ();
		static List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		static List<GameObject> leaving = new List<GameObject> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		public static int frameCount;

		// Empties the scene, for a new start.
		public static void Clear ()
		{
			objects = new List<GameObject> ();
			scripts = new List<MonoBehaviour> ();
			leaving = new List<GameObject> ();
			touching = new HashSet<(Collider, Collider)> ();
			frameCount = 0;
			// Seeding with 0 makes every run repeat the same random numbers, unlike Unity, which
			// seeds Random differently on each start.
			Random.InitState (0);
			Input.SetHeld (new string[0]);
			Input.SetHeld (new string[0]);
		}

		internal static void AddTree (GameObject o)
		{
			objects.Add (o);
			foreach (Component c in o.components) {
				if (c is MonoBehaviour m)
					AddScript (m, false);
			}
			foreach (Transform child in o.transform.children)
				AddTree (child.gameObject);
			if (o.transform.parentT == null)
				Awake (o);
		}

		static void Awake (GameObject o)
		{
			if (!o.activeInHierarchy)
				return;
			foreach (Component c in o.components.ToArray ()) {
				if (c is MonoBehaviour m)
					Call (m, Bind<System.Action> (m, "Awake"), "Awake");
			}
			foreach (Transform child in o.transform.children.ToArray ())
				Awake (child.gameObject);
		}

		internal static void AddScript (MonoBehaviour m, bool awake)
		{
			m.start = Bind<System.Action> (m, "Start");
			m.update = Bind<System.Action> (m, "Update");
			m.enter = Bind<System.Action<Collider>> (m, "OnTriggerEnter");
			m.exit = Bind<System.Action<Collider>> (m, "OnTriggerExit");
			scripts.Add (m);
			if (awake && m.gameObject.activeInHierarchy)
				Call (m, Bind<System.Action> (m, "Awake"), "Awake");
		}

		static T Bind<T> (MonoBehaviour m, string name) where T : System.Delegate
		{
			MethodInfo mi = m.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return mi == null ? null : (T)mi.CreateDelegate (typeof (T), m);
		}

		// A script's exception is written to stderr and the frame goes on, as in Unity's console.
		static void Call (MonoBehaviour m, System.Action a, string what)
		{
			if (a == null)
				return;
			try {
				a ();
			} catch (System.Exception e) {
				string at = (e.StackTrace ?? "").Split ('\n') [0].Trim ();
				System.Console.Error.WriteLine (m.GetType ().Name + "." + what + " on " + m.gameObject.name + ": "
					+ e.GetType ().Name + ": " + e.Message + " " + at);
			}
		}

		internal static void Destroy (GameObject o)
		{
			leaving.Add (o);
		}

		internal static GameObject Find (string name)
		{
			foreach (GameObject o in objects) {
				if (o.name == name && o.activeInHierarchy)
					return o;
			}
			return null;
		}

		internal static T[] FindAll<T> () where T : Component
		{
			var found = new List<T> ();
			foreach (GameObject o in objects) {
				if (!o.activeInHierarchy)
					continue;
				foreach (Component c in o.components) {
					if (c is T t)
						found.Add (t);
				}
			}
			return found.ToArray ();
		}

		static bool Runs (MonoBehaviour m)
		{
			return m.enabled && !m.destroyed && m.gameObject.activeInHierarchy;
		}

		public static void Step ()
		{
			frameCount++;
			MonoBehaviour[] now = scripts.ToArray ();
			foreach (MonoBehaviour m in now) {
				if (!m.started && Runs (m)) {
					m.started = true;
					Call (m, m.start, "Start");
				}
			}
			foreach (MonoBehaviour m in now) {
				if (m.started && Runs (m))
					Call (m, m.update, "Update");
			}
			// Trigger messages here come after every Update in the frame, while Unity sends them
			// in its physics step, which runs before Update.
			Triggers ();
			Leave ();
		}

		static bool Live (Collider c)
		{
			return c.enabled && !c.destroyed && c.gameObject.activeInHierarchy;
		}

		// Pairs that begin to overlap get OnTriggerEnter, pairs that part get OnTriggerExit; a destroyed or disabled
		// collider leaves its pairs without a message.
		static void Triggers ()
		{
			var cols = new List<Collider> ();
			var mins = new List<Vector3> ();
			var maxs = new List<Vector3> ();
			foreach (GameObject o in objects) {
				if (!o.activeInHierarchy || o.born == frameCount)
					continue;
				foreach (Component c in o.components) {
					if (c is Collider col && col.enabled) {
						col.Bounds (out Vector3 min, out Vector3 max);
						cols.Add (col);
						mins.Add (min);
						maxs.Add (max);
					}
				}
			}
			var next = new HashSet<(Collider, Collider)> ();
			var enters = new List<(Collider, Collider)> ();
			for (int i = 0; i < cols.Count; i++) {
				Vector3 a0 = mins [i], a1 = maxs [i];
				for (int j = i + 1; j < cols.Count; j++) {
					Vector3 b0 = mins [j], b1 = maxs [j];
					// Overlap is tested on the axis-aligned world boxes around each collider, with
					// no Rigidbody needed. Unity tests the real sphere, capsule or turned box
					// shapes and sends trigger messages only when a Rigidbody is involved.
					if (a0.x > b1.x || b0.x > a1.x || a0.y > b1.y || b0.y > a1.y || a0.z > b1.z || b0.z > a1.z)
						continue;
					if (cols [i].gameObject == cols [j].gameObject)
						continue;
					var pair = (cols [i], cols [j]);
					next.Add (pair);
					if (!touching.Contains (pair))
						enters.Add (pair);
				}
			}
			var exits = new List<(Collider, Collider)> ();
			foreach (var pair in touching) {
				if (!next.Contains (pair) && Live (pair.Item1) && Live (pair.Item2))
					exits.Add (pair);
			}
			touching = next;
			foreach (var (a, b) in enters) {
				Send (a, b, true);
				Send (b, a, true);
			}
			foreach (var (a, b) in exits) {
				Send (a, b, false);
				Send (b, a, false);
			}
		}

		static void Send (Collider to, Collider other, bool enter)
		{
			foreach (Component c in to.gameObject.components.ToArray ()) {
				if (c is MonoBehaviour m && !m.destroyed) {
					System.Action<Collider> a = enter ? m.enter : m.exit;
					if (a != null)
						Call (m, () => a (other), enter ? "OnTriggerEnter" : "OnTriggerExit");
				}
			}
		}

		static void Leave ()
		{
			if (leaving.Count == 0)
				return;
			foreach (GameObject o in leaving.ToArray ())
				Mark (o);
			leaving.Clear ();
			objects.RemoveAll (o => o.destroyed);
			scripts.RemoveAll (m => m.destroyed);
		}

		static void Mark (GameObject o)
		{
			if (o.destroyed)
				return;
			o.destroyed = true;
			foreach (Component c in o.components)
				c.destroyed = true;
			foreach (Transform child in o.transform.children.ToArray ())
				Mark (child.gameObject);
			if (o.transform.parentT != null && !o.transform.parentT.destroyed)
				o.transform.parentT.children.Remove (o.transform);
		}
	}
}
