using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in's scene is one for the whole process, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Helpers: each test builds the start's scene (kidou.tukuru) and runs its frames (kidou.susumu).
public class Asobi {
	protected GameObject gamen;
	protected canvassc c;

	public Asobi () {
		gamen = kidou.tukuru ();
		c = gamen.GetComponent<canvassc> ();
	}

	protected void susumu (int n, params string[] kii) {
		for (int i = 0; i < n; i++) {
			kidou.susumu (kii);
		}
	}

	// Logo, title and z, then frames until the round's ship is in.
	protected GameObject round () {
		susumu (1, "z");
		susumu (70);
		susumu (1, "z");
		susumu (70);
		return GameObject.Find ("bloomjiki(Clone)");
	}

	// A field of a script, public or not.
	protected static T F<T> (object o, string name) {
		return (T)o.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue (o);
	}

	protected static int kazu (string name) {
		int n = 0;
		foreach (Transform t in Object.FindObjectsOfType<Transform> ()) {
			if (t.gameObject.name == name) {
				n++;
			}
		}
		return n;
	}

	protected GameObject popset { get { return GameObject.Find ("popset(Clone)"); } }

	protected GameObject kata (string name) {
		return F<GameObject> (c.popset.GetComponent<popsetsc> (), name);
	}

	protected GameObject dasu (GameObject prefab, float x, float y) {
		return (GameObject)Object.Instantiate (prefab, new Vector3 (x, y, 0f), Quaternion.identity);
	}
}
