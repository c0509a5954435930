// Stand-in for the game engine's object model (namespace UnityEngine): objects, game objects,
// components, scripts, messages sent by name, coroutines and the host's frame loop. It is not the
// engine: there is no physics, rendering or scene loading; a run builds its objects in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// Only this conversion knows about destruction: a destroyed object still compares unequal
		/// to null with ==, unlike Unity, where a destroyed object equals null.
		/// </summary>
		public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

		public static void Destroy(Object obj) => Destroy(obj, 0);

		public static void Destroy(Object obj, float seconds)
		{
			if (obj != null) Host.destroys.Add((obj, Host.time + seconds));
		}

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned here; passing a component throws an
			// InvalidCastException, unlike Unity, which clones the component's whole object and
			// returns the new component.
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name = original.name + "(Clone)";
			clone.Awake();
			return clone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();

		public string tag = "Untagged";
		/// <summary>
		/// A plain flag that does not reach the children: a child of an inactive object is still
		/// found and updated, unlike Unity, where deactivating a parent deactivates its hierarchy.
		/// </summary>
		public bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			components.Add(new Transform { gameObject = this });
		}

		/// <summary>
		/// The name is compared whole, so a name with slashes is not read as a path through the
		/// hierarchy as Unity reads it.
		/// </summary>
		public static GameObject Find(string name) => all.FirstOrDefault(g => g.active && g.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.active && g.tag == tag).ToArray();

		public Transform transform => (Transform)components[0];
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
		public Light light => GetComponent<Light>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>The type is looked up by its class name among all loaded types, the game's included.</summary>
		public Component AddComponent(string type) => AddComponent(AppDomain.CurrentDomain.GetAssemblies()
			.SelectMany(a => a.GetTypes()).First(t => t.Name == type && typeof(Component).IsAssignableFrom(t)));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!GetComponent(required.type)) AddComponent(required.type);
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (active) (component as MonoBehaviour)?.Call("Awake");
			return component;
		}

		internal void Awake()
		{
			// Awake runs on every script here whether or not the object is active, unlike Unity,
			// which holds Awake back until an inactive object is activated.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) script.Call("Awake");
			foreach (Transform child in transform) child.gameObject.Awake();
		}

		/// <summary>
		/// Calls the method on every script of this object, with the value when the method takes
		/// one; an IEnumerator result runs as a coroutine.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = script.GetType().GetMethods(MonoBehaviour.Flags)
					.Where(m => m.Name == methodName && m.GetParameters().Length <= 1)
					.OrderByDescending(m => m.GetParameters().Length)
					.FirstOrDefault(m => m.GetParameters().Length == 0 || (value != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
				if (method == null) continue;
				received = true;
				script.Invoke(method, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		internal GameObject Clone(Transform parent)
		{
			GameObject clone = new GameObject(name) { tag = tag, active = active };
			clone.components.Clear();
			foreach (Component component in components)
			{
				Component copy = component.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform.children = new List<Transform>();
			clone.transform.parentTransform = parent;
			parent?.children.Add(clone.transform);
			foreach (Transform child in transform) child.gameObject.Clone(clone.transform);
			return clone;
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			RemoveFromScene();
			foreach (Component component in components) component.destroyed = true;
			foreach (Transform child in transform) child.gameObject.MarkDestroyed();
		}

		internal void RemoveFromScene()
		{
			all.Remove(this);
			foreach (Transform child in transform) child.gameObject.RemoveFromScene();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public ParticleEmitter particleEmitter => gameObject.particleEmitter;
		public Light light => gameObject.light;
		public GUITexture guiTexture => gameObject.guiTexture;
		public GUIText guiText => gameObject.guiText;
		public Rigidbody rigidbody => gameObject.rigidbody;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal const BindingFlags Flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Host.Step(new Host.Routine { owner = this, body = routine });

		internal void Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, Flags, null, Type.EmptyTypes, null);
			if (method != null) Invoke(method, null);
		}

		internal void Invoke(MethodInfo method, object[] args)
		{
			try
			{
				if (method.Invoke(this, args) is IEnumerator routine) StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				// The script's exception is rethrown with its own stack and leaves the whole Frame
				// call, unlike Unity, which logs it and goes on with the other scripts.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}
	}

	/// <summary>Position and rotation, kept relative to the parent; scale is not modelled.</summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 oldPosition = position;
				Quaternion oldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = oldPosition;
				rotation = oldRotation;
			}
		}

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		/// <summary>Read back in 0..360, whatever was set.</summary>
		public Vector3 localEulerAngles
		{
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The engine's own part, which no script calls: running frames and clearing everything for
	/// the next run.
	/// </summary>
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}

		internal static double time;
		internal static int frame;
		internal static List<Routine> routines = new List<Routine>();
		internal static List<(Object obj, double at)> destroys = new List<(Object, double)>();

		/// <summary>
		/// Runs count frames of the given seconds each: Start before a script's first Update,
		/// Update, coroutines, animations, LateUpdate, OnGUI, then the destroys that are due.
		/// </summary>
		public static void Frame(float seconds, int count = 1)
		{
			for (int i = 0; i < count; i++)
			{
				Time.deltaTime = seconds;
				time += seconds;
				frame++;
				foreach (MonoBehaviour script in Scripts())
				{
					if (!script.started && Live(script))
					{
						script.started = true;
						script.Call("Start");
					}
				}
				CallAll("Update");
				foreach (Routine routine in routines.ToList())
				{
					if (!routine.owner || !routine.owner.gameObject.active) routines.Remove(routine);
					else if (routine.frame < frame && time >= routine.resumeAt - 1e-6) Step(routine);
				}
				foreach (Animation animation in GameObject.all.ToList().SelectMany(g => g.components.OfType<Animation>()))
				{
					animation.Advance(seconds);
				}
				CallAll("LateUpdate");
				GUI.drawnTextures.Clear();
				CallAll("OnGUI");
				Input.EndFrame();
				foreach (var due in destroys.Where(d => d.at <= time + 1e-6).ToList())
				{
					destroys.Remove(due);
					if (due.obj is GameObject gameObject) gameObject.MarkDestroyed();
					else if (due.obj is Component component) { component.gameObject.components.Remove(component); component.destroyed = true; }
					else due.obj.destroyed = true;
				}
			}
		}

		/// <summary>Clears the world, coroutines, PlayerPrefs, input, screen and application state.</summary>
		public static void Clear()
		{
			GameObject.all.Clear();
			routines.Clear();
			destroys.Clear();
			time = 0;
			Time.deltaTime = 0;
			PlayerPrefs.DeleteAll();
			Input.Clear();
			Screen.Clear();
			Application.Clear();
			Resources.assets.Clear();
			Debug.log.Clear();
			RenderSettings.fogDensity = 0.01f;
			Random.seed = 0;
		}

		internal static void Step(Routine routine)
		{
			routines.Remove(routine);
			if (!routine.body.MoveNext()) return;
			routine.frame = frame;
			// Any yield value other than WaitForSeconds, a nested coroutine included, resumes on
			// the next frame, unlike Unity, which waits for a yielded coroutine to finish.
			routine.resumeAt = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
			routines.Add(routine);
		}

		private static List<MonoBehaviour> Scripts() => GameObject.all.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		private static bool Live(MonoBehaviour script) => script && script.enabled && script.gameObject.active;

		private static void CallAll(string methodName)
		{
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.started && Live(script)) script.Call(methodName);
			}
		}
	}
}
