// Stand-in for the game engine: time, input, prefs, level loading and the other services the
// scripts call. The host sets what the device would (screen size, pointer, keys, tilt).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float deltaTime { get; set; } = 0.02f;
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}

	public static class Random
	{
		static System.Random source = new System.Random(0);
		public static int seed { set => source = new System.Random(value); }
		public static int Range(int min, int max) => max > min ? source.Next(min, max) : min;
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public static class Input
	{
		internal static bool down, up;
		internal static readonly HashSet<string> keys = new HashSet<string>();
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static bool multiTouchEnabled { get; set; } = true;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetKeyDown(string name) => keys.Contains(name);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString().ToLowerInvariant());
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

		// The nearest hit among the level's active colliders.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = default;
			foreach (var g in Host.objects.ToArray())
				if (g.collider is Collider c && c.Raycast(ray, out var h, distance) && (hit.collider == null || h.distance < hit.distance)) hit = h;
			return hit.collider != null;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> saved = new Dictionary<string, object>();
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => saved.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => saved[key] = value;
		public static float GetFloat(string key) => saved.TryGetValue(key, out var v) && v is float f ? f : 0;
		public static void SetFloat(string key, float value) => saved[key] = value;
		public static void DeleteAll() => saved.Clear();
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// Takes effect at the end of the frame; a level that is not in the build's list is not loaded.
		public static void LoadLevel(string name) => Load(Host.levels.IndexOf(name));
		public static void LoadLevel(int index) => Load(index);
		static void Load(int index)
		{
			if (index < 0 || index >= Host.levels.Count) Debug.LogError("Level " + index + " is not in the build's level list");
			else Host.load = (index, Host.levels[index]);
		}
		public static void OpenURL(string url) => Host.opened.Add(url);
	}

	public static class GUI
	{
		// True on the frame of a left press inside the rect; GUI y runs down from the top.
		public static bool Button(Rect position, string text) => Input.down && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
	}

	public static class Debug
	{
		public static void Log(object message) => Write(message);
		public static void LogError(object message) => Write(message);
		static void Write(object message)
		{
			Host.logged.Add(message?.ToString());
			System.Console.WriteLine(message);
		}
	}
}
