// Stand-in for the game engine's static services (namespace UnityEngine): time, input, screen,
// application, saved preferences (kept in memory), the log, resources, render settings and GUI
// drawing. The host sets what a device would (keys, axes, touches, screen, platform).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		private static Dictionary<string, float> axes = new Dictionary<string, float>();
		private static HashSet<string> held = new HashSet<string>();
		private static HashSet<string> pressed = new HashSet<string>();
		private static List<Touch> touches = new List<Touch>();

		public static bool anyKey => held.Count > 0;
		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetButtonDown(string name) => pressed.Contains(name);
		public static bool GetKeyDown(string name) => pressed.Contains(name);
		public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];

		/// <summary>Host: holds an axis at a value until it is set again.</summary>
		public static void SetAxis(string name, float value) => axes[name] = value;

		/// <summary>Host: holds or releases a key or button; a new hold counts as pressed for the next frame.</summary>
		public static void SetKey(string name, bool down)
		{
			if (!down) held.Remove(name);
			else if (held.Add(name)) pressed.Add(name);
		}

		/// <summary>Host: a touch seen in the next frame.</summary>
		public static void AddTouch(Touch touch) => touches.Add(touch);

		internal static void EndFrame()
		{
			pressed.Clear();
			touches.Clear();
		}

		internal static void Clear()
		{
			axes.Clear();
			held.Clear();
			EndFrame();
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
		public static float dpi { get; set; }
		public static bool fullScreen { get; set; }
		public static bool lockCursor { get; set; }
		public static bool showCursor { get; set; } = true;

		internal static void Clear()
		{
			width = 1024;
			height = 768;
			dpi = 0;
			fullScreen = false;
			lockCursor = false;
			showCursor = true;
		}
	}

	public enum RuntimePlatform { WindowsPlayer, OSXPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform { get; set; }

		/// <summary>Set by the host to the scene being run, and by LoadLevel to the level loaded.</summary>
		public static string loadedLevelName { get; set; } = "";

		/// <summary>No scene is loaded: the request is logged and the name kept.</summary>
		public static void LoadLevel(string name)
		{
			Debug.Log("LoadLevel " + name);
			loadedLevelName = name;
		}

		public static void Quit() => Debug.Log("Quit");

		internal static void Clear()
		{
			platform = RuntimePlatform.WindowsPlayer;
			loadedLevelName = "";
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Debug
	{
		/// <summary>Every line logged since the host last cleared.</summary>
		public static List<string> log = new List<string>();

		public static void Log(object message)
		{
			log.Add(message.ToString());
			Console.WriteLine(message);
		}

		public static void LogError(object message) => Log("Error: " + message);
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path, Type type) => assets.TryGetValue(path, out Object asset) && type.IsInstanceOfType(asset) ? asset : null;

		/// <summary>Host: puts an asset where Load finds it; a game object becomes a prefab, out of the scene.</summary>
		public static void Add(string path, Object asset)
		{
			(asset as GameObject)?.RemoveFromScene();
			assets[path] = asset;
		}
	}

	public static class RenderSettings
	{
		public static float fogDensity { get; set; } = 0.01f;
	}

	public static class GUI
	{
		/// <summary>The textures drawn in the last frame's OnGUI calls.</summary>
		public static List<Texture> drawnTextures = new List<Texture>();

		public static void DrawTexture(Rect position, Texture image) => drawnTextures.Add(image);
	}
}
