// Stand-in for the Unity engine (UnityEngine): time, input, screen, levels, saved preferences, resources.
// Plain code written from the scripts' calls; the host feeds input through the driving class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only a few keys are listed and they are numbered from zero in declaration order, unlike
	/// Unity's KeyCode, which has many more members with fixed key-code values.
	/// </summary>
	public enum KeyCode { A, D, Delete, DownArrow, E, Escape, F1, F5, LeftArrow, M, O, P, Q, R, Return, RightArrow, S, Space, UpArrow, V, W }

	public sealed class Time
	{
		static float _timeScale = 1;
		internal static float levelStart;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeSinceLevelLoad { get { return time - levelStart; } }
		public static float timeScale { get { return _timeScale; } set { _timeScale = value; } }

		/// <summary>
		/// Each step is a fixed 0.02 seconds times timeScale, while Unity measures the real frame
		/// time.
		/// </summary>
		internal static void Advance() { deltaTime = 0.02f * timeScale; time += deltaTime; }
		internal static void Reset() { _timeScale = 1; levelStart = time = deltaTime = 0; }
	}

	public sealed class Screen
	{
		internal static int w = 1024, h = 768;
		public static int width { get { return w; } }
		public static int height { get { return h; } }
		public static bool lockCursor { get; set; }
		public static bool showCursor { get; set; }
	}

	public sealed class Input
	{
		internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		internal static Vector2 mouse, mouseMove;

		// Unity's key names: "escape", "up", "left shift", "mouse0"...
		internal static string Name(KeyCode key)
		{
			var s = key.ToString();
			return s.EndsWith("Arrow") ? s.Substring(0, s.Length - 5).ToLowerInvariant() : s.ToLowerInvariant();
		}
		internal static string Name(string key)
		{
			KeyCode k;
			return Enum.TryParse(key, out k) && key.Length > 1 ? Name(k) : key.ToLowerInvariant();
		}

		/// <summary>
		/// Axes jump straight between -1, 0 and 1 with no smoothing, and an unknown axis name gives
		/// 0, while Unity throws an ArgumentException.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Horizontal": return Axis("right", "d") - Axis("left", "a");
				case "Vertical": return Axis("up", "w") - Axis("down", "s");
				case "Mouse X": return mouseMove.x;
				case "Mouse Y": return -mouseMove.y;
			}
			return 0;
		}
		static float Axis(string a, string b) { return held.Contains(a) || held.Contains(b) ? 1 : 0; }
		public static bool GetButton(string buttonName) { return held.Contains(buttonName == "Jump" ? "space" : buttonName == "Fire1" ? "mouse0" : buttonName.ToLowerInvariant()); }
		public static bool GetKey(string name) { return held.Contains(Name(name)); }
		public static bool GetKey(KeyCode key) { return held.Contains(Name(key)); }
		public static bool GetKeyDown(string name) { return down.Contains(Name(name)); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(Name(key)); }
		public static bool GetKeyUp(string name) { return up.Contains(Name(name)); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(Name(key)); }
		public static bool GetMouseButton(int button) { return held.Contains("mouse" + button); }
		public static bool GetMouseButtonDown(int button) { return down.Contains("mouse" + button); }
		public static bool GetMouseButtonUp(int button) { return up.Contains("mouse" + button); }
		public static bool anyKey { get { return held.Count > 0; } }
		public static Vector3 mousePosition { get { return new Vector3(mouse.x, Screen.height - mouse.y, 0); } }
	}

	public sealed class Application
	{
		internal static string loaded = "";
		internal static bool quit;
		public static void LoadLevel(string name) { Scene.levelToLoad = name; }
		public static void LoadLevel(int index) { Scene.levelToLoad = index.ToString(); }
		public static void Quit() { quit = true; Scene.Out("quit"); }
		public static string loadedLevelName { get { return loaded; } }
	}

	// Saved values, one "key=value" line each in the file the host names (else in memory only).
	public sealed class PlayerPrefs
	{
		internal static Dictionary<string, string> values = new Dictionary<string, string>();
		internal static string file;

		internal static void Open(string path)
		{
			file = path;
			values = File.Exists(path) ? File.ReadAllLines(path).Where(l => l.Contains('='))
				.ToDictionary(l => l.Substring(0, l.IndexOf('=')).Trim(), l => l.Substring(l.IndexOf('=') + 1).Trim()) : new Dictionary<string, string>();
		}
		/// <summary>
		/// The file is rewritten on every set or delete, while Unity writes preferences on quit or
		/// on PlayerPrefs.Save.
		/// </summary>
		static void Save() { if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value)); }
		static string Raw(string key) { string v; return values.TryGetValue(key, out v) ? v : null; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); Save(); }
		public static int GetInt(string key) { int v; return int.TryParse(Raw(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(CultureInfo.InvariantCulture); Save(); }
		public static float GetFloat(string key) { float v; return float.TryParse(Raw(key), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0; }
		public static void SetFloat(string key, float value) { values[key] = value.ToString(CultureInfo.InvariantCulture); Save(); }
		public static string GetString(string key) { return Raw(key) ?? ""; }
		public static void SetString(string key, string value) { values[key] = value; Save(); }
	}

	// Loads the host's registered prefabs, else a blank placeholder named by src/Resources/<path>.<ext>.
	public sealed class Resources
	{
		internal static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			GameObject prefab;
			if (Scene.prefabs.TryGetValue(path, out prefab)) return prefab;
			Object found;
			if (loaded.TryGetValue(path, out found)) return found;
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			var hit = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*")
				.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
			switch (hit == null ? "" : Path.GetExtension(hit))
			{
				case ".png": found = new Texture2D(); break;
				case ".guiskin": found = new GUISkin(); break;
				case ".ttf": found = new Font(); break;
				case ".wav": found = new AudioClip(); break;
				case ".mat": found = new Material(); break;
				case ".prefab": var g = new GameObject(path); g.prefab = true; found = g; break;
				default: return null;
			}
			found.name = path;
			return loaded[path] = found;
		}
	}

	public sealed class Debug
	{
		/// <summary>
		/// These do nothing here; Unity draws the lines in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
