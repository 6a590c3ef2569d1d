// Stand-in for Unity's renderers, materials, textures, particles, animator and audio: they keep what is set on
// them and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { }
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();

		// Each copy gets its own material, as Unity's renderer.material does.
		internal override void Copied ()
		{
			material = new Material { color = material.color, mainTexture = material.mainTexture };
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> values = new Dictionary<string, object> ();

		internal override void Copied () { values = new Dictionary<string, object> (values); }

		public void SetBool (string name, bool value) { values [name] = value; }
		public void SetInteger (string name, int value) { values [name] = value; }
	}

	public class AudioClip : Object
	{
		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play () { }
		public void PlayOneShot (AudioClip clip) { }
	}

	public static class Application
	{
		// Frames are not timed here.
		public static int targetFrameRate;
	}

	public static class LayerMask
	{
		// Unity's built-in layers and the project's own.
		static readonly string[] names = {
			"Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"kabe", "jiki", "op", "teki", "syotto_a", "syotto_b", "tekitama" };

		public static int NameToLayer (string layerName)
		{
			return string.IsNullOrEmpty (layerName) ? -1 : System.Array.IndexOf (names, layerName);
		}
	}

	public static class Input
	{
		static HashSet<string> held = new HashSet<string> (), before = new HashSet<string> ();

		// The host says before each frame which keys are held in it, by Unity's names ("z", "up", "left" ...).
		public static void SetHeld (IEnumerable<string> keys)
		{
			before = held;
			held = new HashSet<string> (keys);
		}

		public static bool GetKey (string name) { return held.Contains (name); }

		// The first frame a key is held.
		public static bool GetKeyDown (string name) { return held.Contains (name) && !before.Contains (name); }
	}
}
