// Stand-in for the Unity engine (UnityEngine): the built-in components that src/ uses (sound,
// cameras, GUI, lights, particles, animation, materials, colliders). Art and sound are not played:
// a sound played is noted by its clip's name (Host.sounds), the rest is plain state.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object {}

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool isPlaying = true;

		public void PlayOneShot (AudioClip clip) { Host.sounds.Add(clip.name); }
		public void Stop () { isPlaying = false; }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Host.sounds.Add(clip.name); }
	}

	public class Camera : Behaviour
	{
		// The enabled camera tagged "MainCamera".
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = go.GetComponent<Camera>();
					if (c && c.enabled) return c;
				}
				return null;
			}
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public bool HitTest (Vector2 p)
		{
			return p.x >= pixelInset.x && p.x <= pixelInset.x + pixelInset.width && p.y >= pixelInset.y && p.y <= pixelInset.y + pixelInset.height;
		}
	}

	public class Light : Behaviour {}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class AnimationClip : Object {}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] { get { return states[name]; } }
		public void AddClip (AnimationClip clip, string newName) { states[newName] = new AnimationState(); }
		public bool IsPlaying (string name) { return playing == name; }
		public void Stop () { playing = null; }
		public void CrossFade (string name) { CrossFade(name, 0.3f); }

		public void CrossFade (string name, float fadeLength)
		{
			if (!states.ContainsKey(name)) throw new KeyNotFoundException("no animation clip " + name);
			playing = name;
		}

		internal override void Cloned ()
		{
			var own = new Dictionary<string, AnimationState>();
			foreach (var s in states) own[s.Key] = new AnimationState { speed = s.Value.speed };
			states = own;
		}
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;

		public void SetTextureOffset (string propertyName, Vector2 offset)
		{
			if (propertyName == "_MainTex") mainTextureOffset = offset;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	// A trigger volume: a sphere of this radius at the object's position.
	public class Collider : Component
	{
		public float radius = 1;
	}

	public class CharacterController : Collider
	{
		public void Move (Vector3 motion) { transform.position = transform.position + motion; }
	}
}
