// Engine stand-in: time, input, logging, saved preferences, device facts and resources.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Seconds of game time, scaled by timeScale, since the scene was cleared.</summary>
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, Space }

	/// <summary>Input that the driver sets for one frame.</summary>
	public static class Input
	{
		internal static bool mouseDown;
		internal static KeyCode keyDown;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && keyDown == key; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		/// <summary>The last level asked for; no scene file is loaded.</summary>
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { loadedLevelName = name; }
	}

	/// <summary>Saved preferences, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { }
	}

	public static class SystemInfo
	{
		/// <summary>This machine's memory in megabytes.</summary>
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		/// <summary>There is no graphics device here.</summary>
		public static int graphicsMemorySize { get { return 0; } }
		public static bool supportsShadows { get { return true; } }
	}

	public static class Resources
	{
		/// <summary>The prefab stored for the path, else a blank placeholder named after the path's last part. Neither is in the scene.</summary>
		public static Object Load(string path)
		{
			if (!Engine.prefabs.TryGetValue(path, out GameObject prefab))
				Engine.prefabs[path] = prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
			return prefab;
		}
	}
}
