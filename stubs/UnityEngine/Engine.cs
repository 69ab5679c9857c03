// A stand-in for Unity's static services (time, saved preferences, scene loading, input, screen,
// log, random numbers): only what the game's scripts call. PlayerPrefs are kept in memory; the host
// builds the scenes, sets the input and the screen, and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;

		// The frame's time times timeScale.
		public static float deltaTime { get; internal set; }

		public static float unscaledDeltaTime { get; internal set; }
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

		public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

		public static void SetInt(string key, int value) => values[key] = value;

		public static void SetFloat(string key, float value) => values[key] = value;

		public static bool HasKey(string key) => values.ContainsKey(key);

		public static void DeleteKey(string key) => values.Remove(key);

		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		// The host's part: builds the named scene.
		internal static Action<string> buildScene;
		internal static readonly List<string> openedURLs = new List<string>();
		internal static bool quitting;

		public static string loadedLevelName { get; private set; }

		// Ends the current scene's objects and builds the named one.
		public static void LoadLevel(string name)
		{
			foreach (GameObject g in GameObject.all.ToList())
				g.Remove();
			loadedLevelName = name;
			buildScene?.Invoke(name);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
			openedURLs.Add(url);
		}

		public static void Quit()
		{
			Console.WriteLine("Quit");
			quitting = true;
		}
	}

	public enum KeyCode
	{
		L, M, P, U, W
	}

	public static class Input
	{
		// The keys that are down in this frame.
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1024;

		public static int height { get; internal set; } = 768;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The upper bound is left out.
		public static int Range(int min, int max) => random.Next(min, max);

		// Both ends are in.
		public static float Range(float min, float max) => min + (max - min) * random.Next(0, (1 << 24) + 1) / (1 << 24);
	}
}
