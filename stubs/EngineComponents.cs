// Stand-in for the Unity 4 engine (UnityEngine.dll): the built-in components and assets the scripts use
// (cameras, colliders, renderers, textures, audio, legacy Animation, Animator, NavMeshAgent).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour { }
	public class Light : Behaviour { }
	public class GUILayer : Behaviour { }

	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public class MeshRenderer : Renderer { }

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class MovieTexture : Texture
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class TextAsset : Object
	{
		public readonly string text;
		public TextAsset(string text) { this.text = text; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool mute;
		public List<AudioClip> played = new List<AudioClip>();
		/// <summary>
		/// This only records the clip, and unlike Unity no sound plays.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		public string name;
		public int layer;
		public WrapMode wrapMode;
	}

	/// <summary>Legacy animation: keeps its states and records what plays.</summary>
	public class Animation : Behaviour
	{
		public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public List<string> played = new List<string>();
		public AnimationState this[string name]
		{
			get
			{
				// Any name gets a new state here, unlike Unity, which returns null for a clip the
				// Animation does not hold.
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool Play(string name) { played.Add(name); return true; }
		public void CrossFade(string name, float fadeLength = 0.3f) { played.Add(name); }
		public void Blend(string name, float targetWeight, float fadeLength) { played.Add(name); }
		/// <summary>
		/// Stop does nothing here, while Unity stops every playing animation.
		/// </summary>
		public void Stop() { }
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }
	}

	public class NavMeshAgent : Behaviour { }
}
