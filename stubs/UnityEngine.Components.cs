// Stand-in for the game engine's built-in components and assets (namespace UnityEngine). They hold
// the state the scripts set and read; nothing is drawn, heard or simulated, except that a playing
// animation's time moves with the frames.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class AudioClip : Object { }

	public class AnimationClip : Object
	{
		public float length;
	}

	public class Material : Object
	{
		private Dictionary<string, object> values = new Dictionary<string, object>();

		public Texture mainTexture;

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

		public void SetFloat(string property, float value) => values[property] = value;
		public float GetFloat(string property) => values.TryGetValue(property, out object v) ? (float)v : 0;
		public void SetColor(string property, Color value) => values[property] = value;
		public Color GetColor(string property) => values.TryGetValue(property, out object v) ? (Color)v : new Color(1, 1, 1, 1);
		public void SetTextureOffset(string property, Vector2 offset) => values[property + "Offset"] = offset;
		public Vector2 GetTextureOffset(string property) => values.TryGetValue(property + "Offset", out object v) ? (Vector2)v : Vector2.zero;

		internal Material Copy()
		{
			Material copy = (Material)MemberwiseClone();
			copy.values = new Dictionary<string, object>(values);
			return copy;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };

		public Material material { get => materials[0]; set => materials[0] = value; }

		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.materials = System.Array.ConvertAll(materials, m => m.Copy());
			return copy;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;

		/// <summary>
		/// isPlaying stays true from Play until Stop, even with no clip set, unlike Unity, where it
		/// is false without a clip and turns false by itself when the clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AnimationState
	{
		public string name;
		public float time;
		public float speed = 1;
		public float length;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationClip clip;

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : null;

		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { name = newName, length = clip.length };

		/// <summary>Plays the clip from its state's time and stops the others.</summary>
		public bool Play(string name)
		{
			foreach (AnimationState state in states.Values) state.playing = state.name == name;
			return states.ContainsKey(name);
		}

		internal void Advance(float seconds)
		{
			foreach (AnimationState state in states.Values)
			{
				if (state.playing) state.time = Mathf.Clamp(state.time + state.speed * seconds, 0, state.length);
			}
		}

		internal override Component Copy()
		{
			Animation copy = (Animation)base.Copy();
			copy.states = new Dictionary<string, AnimationState>();
			foreach (AnimationState state in states.Values) copy.AddClip(new AnimationClip { length = state.length }, state.name);
			return copy;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Light : Behaviour { }

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The camera of the first active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				// Only the object's active flag is checked here and the Camera's own enabled flag
				// is ignored, unlike Unity, which returns only an enabled camera tagged
				// MainCamera.
				foreach (GameObject candidate in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					if (candidate.GetComponent<Camera>()) return candidate.GetComponent<Camera>();
				}
				return null;
			}
		}

		/// <summary>x and y run 0..1 across the view; z is the depth in front of the camera.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfHeight = local.z * (float)System.Math.Tan(fieldOfView * System.Math.PI / 360);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			return new Vector3(0.5f + local.x / (2 * halfWidth), 0.5f + local.y / (2 * halfHeight), local.z);
		}
	}
}
