// Stand-in for the Unity engine: time, input, resources, application and PlayerPrefs. The host
// sets the input and registers the resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		// Game time: each frame adds the host's frame length times timeScale.
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Input
	{
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static bool mouseButton;
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButton(int button) { return button == 0 && mouseButton; }

		// Set by the host.
		public static void SetKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }
		public static void SetMouseButton(bool held) { mouseButton = held; }
	}

	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) ? asset : null;
		}

		// Registered by the host; a game object becomes a prefab, out of the live scene.
		public static void Add(string path, Object asset)
		{
			if (asset is GameObject)
				Engine.TakeOutOfScene((GameObject)asset);
			assets[path] = asset;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		// The scene is unloaded at the end of the frame and the host builds the named one.
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }

		// Ends the host's loop.
		public static void Quit() { Engine.running = false; }
	}

	// Kept in a file (default PlayerPrefs.txt in the working folder, or the PLAYERPREFS_FILE
	// setting) that is rewritten on every change, so values outlive the program.
	public static class PlayerPrefs
	{
		public static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
		static Dictionary<string, string> values;
		static string loadedFile;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFile != file)
				{
					values = new Dictionary<string, string>();
					loadedFile = file;
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
								values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}

		static string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }

		static void Set(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue = 0) { string v = Get(key); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "") { return Get(key) ?? defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values)
				lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(file, lines);
		}
	}
}
