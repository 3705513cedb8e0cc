// Stands in for Unity's engine: the animator, 2D physics, renderers, cameras and audio, as the game uses them.
// There are no clips, pictures or sound: the host plays states and sends the clips' events.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		HashSet<string> triggers = new HashSet<string> ();
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		string state = "";

		// A set trigger reads true until it is reset.
		public void SetTrigger (string name) => triggers.Add (name);
		public void ResetTrigger (string name) => triggers.Remove (name);
		public void SetBool (string name, bool value) => bools [name] = value;
		public bool GetBool (string name) => triggers.Contains (name) || bools.TryGetValue (name, out var value) && value;
		public void Play (string stateName) => state = stateName;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) => new AnimatorStateInfo { state = state };
	}

	public struct AnimatorStateInfo
	{
		internal string state;

		// True for the full "Layer.State" name or the bare state name.
		public bool IsName (string name) => Bare (name) == Bare (state);

		static string Bare (string name) => name.Substring (name.LastIndexOf ('.') + 1);
	}

	public class Collider2D : Behaviour
	{
		internal virtual bool OverlapPoint (Vector2 point) => false;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
		public Vector2 offset;

		internal override bool OverlapPoint (Vector2 point)
		{
			var scale = transform.localScale;
			Vector2 center = transform.position;
			return Mathf.Abs (point.x - center.x - offset.x) <= size.x * scale.x / 2 && Mathf.Abs (point.y - center.y - offset.y) <= size.y * scale.y / 2;
		}
	}

	public static class Physics2D
	{
		public static Collider2D[] OverlapPointAll (Vector2 point, int layerMask)
		{
			return Engine.ActiveComponents ().OfType<Collider2D> ()
				.Where (c => (layerMask & 1 << c.gameObject.layer) != 0 && c.enabled && c.OverlapPoint (point)).ToArray ();
		}
	}

	// Layer names are numbered as they are first used.
	public static class LayerMask
	{
		static List<string> layers = new List<string> { "Default" };

		public static int NameToLayer (string layerName)
		{
			if (!layers.Contains (layerName)) {
				layers.Add (layerName);
			}
			return layers.IndexOf (layerName);
		}

		public static int GetMask (params string[] layerNames) => layerNames.Sum (n => 1 << NameToLayer (n));
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	public class Camera : Behaviour
	{
		public static Camera main => FindObjectOfType<Camera> ();

		// The screen maps to the world 1:1.
		public Vector3 ScreenToWorldPoint (Vector3 position) => position;
	}

	public class AudioClip : Object
	{
		public float length;

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	// Nothing is heard: a played clip keeps isPlaying true for its length.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float end;

		public bool isPlaying => Time.time < end;

		public void Play ()
		{
			if (clip != null) {
				end = Time.time + clip.length;
			}
		}
	}
}
