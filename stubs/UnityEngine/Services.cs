// Stand-in for Unity's static services: Time, Input, Debug, Screen, PlayerPrefs (in memory,
// saved to a file the host names), Application (level loading through the host's scenes) and
// Resources (the host's assets, else a blank placeholder for art that is not shipped).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		/// <summary>
		/// Only button 0 can report a press here; Unity reports the other mouse buttons too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseButtonDown; }
		public static bool GetKey(KeyCode key) { return Engine.keysHeld.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static Dictionary<string, float> floats = new Dictionary<string, float>();
		static Dictionary<string, string> strings = new Dictionary<string, string>();
		static string file;

		class Saved
		{
			public Dictionary<string, int> ints { get; set; }
			public Dictionary<string, float> floats { get; set; }
			public Dictionary<string, string> strings { get; set; }
		}

		internal static void Open(string path)
		{
			file = path;
			DeleteAll();
			if (path == null || !File.Exists(path)) return;
			Saved s = JsonSerializer.Deserialize<Saved>(File.ReadAllText(path));
			ints = s.ints;
			floats = s.floats;
			strings = s.strings;
		}

		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static float GetFloat(string key) { float v; return floats.TryGetValue(key, out v) ? v : 0; }
		public static string GetString(string key) { string v; return strings.TryGetValue(key, out v) ? v : ""; }
		public static void SetInt(string key, int value) { DeleteKey(key); ints[key] = value; }
		public static void SetFloat(string key, float value) { DeleteKey(key); floats[key] = value; }
		public static void SetString(string key, string value) { DeleteKey(key); strings[key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey(key) || floats.ContainsKey(key) || strings.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			ints.Remove(key);
			floats.Remove(key);
			strings.Remove(key);
		}

		public static void DeleteAll()
		{
			ints = new Dictionary<string, int>();
			floats = new Dictionary<string, float>();
			strings = new Dictionary<string, string>();
		}

		public static void Save()
		{
			if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(new Saved { ints = ints, floats = floats, strings = strings }));
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static bool runInBackground { get; set; }

		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return Engine.pendingLoad = new AsyncOperation();
		}

		public static void Quit()
		{
			foreach (Behaviour b in Engine.behaviours.ToArray())
				if (b.Running) b.Message("OnApplicationQuit");
			PlayerPrefs.Save();
			Engine.quit = true;
		}

		/// <summary>
		/// Only prints the URL; Unity opens it in the system's handler.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Object asset;
			if (Engine.assets.TryGetValue(path, out asset)) return asset;
			// Unity gives null for a path with no asset; here a new placeholder named after the
			// path's last part is cached under the path instead.
			string last = path.Substring(path.LastIndexOf('/') + 1);
			if (path.StartsWith("bgm/") || path.StartsWith("se/")) asset = new AudioClip { name = last };
			else
			{
				bool was = Engine.buildingAsset;
				Engine.buildingAsset = true;
				asset = new GameObject(last);
				Engine.buildingAsset = was;
			}
			return Engine.assets[path] = asset;
		}

		/// <summary>
		/// Does nothing here; Unity unloads assets nothing references.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}
}
