// The driving class of the engine stand-in: what Unity's editor and player do around the scripts (build
// objects, set fields, run frames, feed input and contacts, keep the drawn screen and the log). Used by the
// console host and by the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Driver
	{
		public static List<string> Lines = new List<string>();
		public static Action<string> Echo = s => { };
		public static List<Drawn> Screen = new List<Drawn>();
		static List<KeyValuePair<string, bool?>> pending = new List<KeyValuePair<string, bool?>>();
		static List<string> autoRelease = new List<string>();
		static Vector2 lastMouse;

		static Driver() { Scene.Out = s => { Lines.Add(s); Echo(s); }; }

		public static bool Quit { get { return Application.quit; } }
		public static string Level { get { return Application.loadedLevelName; } }

		public static void Reset()
		{
			Scene.Reset(); Time.Reset(); Resources.loaded.Clear();
			Input.held.Clear(); Input.down.Clear(); Input.up.Clear(); pending.Clear(); autoRelease.Clear();
			Input.mouse = lastMouse = new Vector2(0, 0);
			PlayerPrefs.values = new Dictionary<string, string>(); PlayerPrefs.file = null;
			UnityEngine.Screen.w = 1024; UnityEngine.Screen.h = 768;
			Application.loaded = ""; Application.quit = false;
			GUIState.TypedText = null; GUIState.Slides.Clear();
			Lines.Clear(); Screen.Clear();
		}

		public static void ScreenSize(int width, int height) { UnityEngine.Screen.w = width; UnityEngine.Screen.h = height; }
		public static void Prefs(string file) { PlayerPrefs.Open(file); }

		// The scene's objects, inactive ones and prefabs included.
		public static GameObject Find(string name)
		{
			var g = Scene.objects.FirstOrDefault(o => o.name == name);
			if (g == null) throw new ArgumentException("no object " + name);
			return g;
		}
		public static GameObject Object(string name, string parent = null)
		{
			var g = new GameObject(name);
			if (parent != null) g.transform.parent = Find(parent).transform;
			return g;
		}
		public static Component Add(string name, string type)
		{
			var t = Scene.TypeNamed(type);
			if (t == null) throw new ArgumentException("no component type " + type);
			return Find(name).AddComponent(t);
		}
		public static void Tag(string name, string tag) { Find(name).tag = tag; }
		public static void Layer(string name, int layer) { Find(name).layer = layer; }
		public static void Active(string name, bool state) { Scene.SetActive(Find(name), state); }
		public static void Prefab(string name, string path = null)
		{
			var g = Find(name);
			foreach (var d in Scene.Tree(g)) d.prefab = true;
			if (path != null) Scene.prefabs[path] = g;
		}
		public static Texture2D Texture(string name) { return new Texture2D { name = name }; }

		public static Component Part(string name, string type)
		{
			var g = Find(name);
			return type == "GameObject" ? null : g.GetComponent(type) ?? throw new ArgumentException(name + " has no " + type);
		}
		static object Target(string name, string type) { return type == "GameObject" ? (object)Find(name) : Part(name, type); }

		// Sets a member (a path such as material.mainTexture) to a value, converted to the member's type.
		public static void Set(string name, string type, string path, object value)
		{
			object target = Target(name, type);
			var parts = path.Split('.');
			foreach (var p in parts.Take(parts.Length - 1)) target = Get(target, p);
			var t = target.GetType();
			var f = Field(t, parts.Last());
			if (f != null) { f.SetValue(target, Convert(value, f.FieldType)); return; }
			var pr = Property(t, parts.Last());
			if (pr == null) throw new ArgumentException(t.Name + " has no " + parts.Last());
			pr.SetValue(target, Convert(value, pr.PropertyType));
		}
		public static object Get(string name, string type, string path)
		{
			object target = Target(name, type);
			foreach (var p in path.Split('.')) target = Get(target, p);
			return target;
		}
		static object Get(object target, string member)
		{
			var f = Field(target.GetType(), member);
			if (f != null) return f.GetValue(target);
			var p = Property(target.GetType(), member);
			if (p == null) throw new ArgumentException(target.GetType().Name + " has no " + member);
			return p.GetValue(target);
		}
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		static FieldInfo Field(Type t, string n) { for (; t != null; t = t.BaseType) { var f = t.GetField(n, All | BindingFlags.DeclaredOnly); if (f != null) return f; } return null; }
		static PropertyInfo Property(Type t, string n) { for (; t != null; t = t.BaseType) { var p = t.GetProperty(n, All | BindingFlags.DeclaredOnly); if (p != null) return p; } return null; }

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (value is Texture && typeof(Texture).IsAssignableFrom(type)) { var m = (Texture)Activator.CreateInstance(type); m.name = ((Texture)value).name; return m; }
			var g = value as GameObject;
			if (g != null && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
			var list = value as IList;
			if (list != null && type.IsArray)
			{
				var a = System.Array.CreateInstance(type.GetElementType(), list.Count);
				for (int i = 0; i < list.Count; i++) a.SetValue(Convert(list[i], type.GetElementType()), i);
				return a;
			}
			if (list != null) return type.GetMethod("op_Implicit", new[] { typeof(System.Array) }).Invoke(null, new object[] { list.Cast<object>().ToArray() });
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		public static string Format(object value)
		{
			if (value is Object) return (Object)value ? ((Object)value).name : "null";
			if (value == null) return "null";
			if (value is float) return ((float)value).ToString(CultureInfo.InvariantCulture);
			if (value is IEnumerable && !(value is string)) return "[" + string.Join(" ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
			return value.ToString();
		}

		// Input for the next frame: press = down now, up the next frame; hold = down until release.
		public static void Press(string key) { pending.Add(new KeyValuePair<string, bool?>(Input.Name(key), null)); }
		public static void Hold(string key) { pending.Add(new KeyValuePair<string, bool?>(Input.Name(key), true)); }
		public static void Release(string key) { pending.Add(new KeyValuePair<string, bool?>(Input.Name(key), false)); }
		public static void Mouse(float x, float y) { Input.mouse = new Vector2(x, y); }
		public static void Type(string text) { GUIState.TypedText = text; }
		public static void Slide(int n, float value) { GUIState.Slides[n] = value; }

		public static void Click(float x, float y) { Mouse(x, y); Press("mouse0"); Frame(2); }
		public static void Click(string text, int n = 1)
		{
			var d = Screen.Where(s => s.Text == text).Skip(n - 1).FirstOrDefault();
			if (d == null) throw new ArgumentException("nothing drawn as " + text);
			Click(d.Rect.x + d.Rect.width / 2, d.Rect.y + d.Rect.height / 2);
		}
		public static bool Shows(string text) { return Screen.Any(s => s.Text != null && s.Text.Contains(text)); }

		// Contacts reach the scripts of both objects, each given the other's collider (or a Collision).
		public static void Contact(string message, string a, string b)
		{
			GameObject x = Find(a), y = Find(b);
			Deliver(message, x, y);
			Deliver(message, y, x);
		}
		static void Deliver(string message, GameObject to, GameObject other)
		{
			if (!to.activeInHierarchy) return;
			object arg = message.StartsWith("OnCollision") ? (object)new Collision { other = other } : other.GetComponent<Collider>();
			foreach (var c in to.components.ToList()) Scene.Send(c, message, arg, false);
		}

		public static void Frame(int n = 1)
		{
			for (int i = 0; i < n && !Quit; i++)
			{
				Input.down.Clear(); Input.up.Clear();
				foreach (var k in autoRelease) { Input.up.Add(k); Input.held.Remove(k); }
				autoRelease.Clear();
				foreach (var p in pending)
				{
					if (p.Value == false) { Input.up.Add(p.Key); Input.held.Remove(p.Key); continue; }
					Input.down.Add(p.Key); Input.held.Add(p.Key);
					if (p.Value == null) autoRelease.Add(p.Key);
				}
				pending.Clear();
				Input.mouseMove = new Vector2(Input.mouse.x - lastMouse.x, Input.mouse.y - lastMouse.y);
				lastMouse = Input.mouse;
				Scene.Frame(Passes);
				GUIState.TypedText = null; GUIState.Slides.Clear();
			}
		}

		// A frame's GUI passes, as in Unity: each OnGUI runs once with the frame's input event where it has one
		// (MouseDown, MouseUp, KeyDown, KeyUp), then once with Repaint, whose drawing is kept as the screen; each
		// of these passes is preceded by one with Layout, which draws nothing and reacts to no click.
		static void Passes()
		{
			EventType? e = Input.up.Any(k => k.StartsWith("mouse")) ? EventType.MouseUp : Input.down.Any(k => k.StartsWith("mouse")) ? EventType.MouseDown
				: Input.down.Count > 0 ? EventType.KeyDown : Input.up.Count > 0 ? EventType.KeyUp : (EventType?)null;
			if (e != null) { Pass(EventType.Layout); Pass(e.Value); }
			Pass(EventType.Layout);
			Pass(EventType.Repaint);
			Screen = GUIState.Screen.ToList();
		}

		static void Pass(EventType type)
		{
			GUIState.BeginPass(type, Input.mouse);
			Scene.OnGUI();
		}
	}
}
