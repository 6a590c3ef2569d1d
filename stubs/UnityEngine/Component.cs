// Stand-in for Unity's Component, Behaviour and MonoBehaviour: scripts get Awake, Start, Update and trigger messages from EngineLoop.
namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		// Called on a fresh copy made by Instantiate, to part it from what the original holds.
		internal virtual void Copied () { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal System.Action start, update;
		internal System.Action<Collider> enter, exit;

		internal override void Copied ()
		{
			started = false;
		}
	}
}
