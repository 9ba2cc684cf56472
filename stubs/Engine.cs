// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, behaviours and the frame loop.
// Plain code written from the scripts' calls; no renderer, no physics solver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }
		internal bool destroyed;

		static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object x, Object y) { return Gone(x) ? Gone(y) : !Gone(y) && ReferenceEquals(x, y); }
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object exists) { return !Gone(exists); }
		public override bool Equals(object other) { return other == null ? destroyed : ReferenceEquals(this, other); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { if (!Gone(obj)) Scene.doomed.Add(obj); }

		public static Object Instantiate(Object original) { return Scene.Copy(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Scene.Copy(original, position, rotation); }

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			return Scene.Live().SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
		}

		internal Object Clone() { return (Object)MemberwiseClone(); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, prefab;
		internal int layer;
		string _tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Scene.objects.Add(this);
			AddComponent(typeof(Transform));
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity throws for a tag that is not defined
		/// in the project.
		/// </summary>
		public string tag { get { return _tag; } set { _tag = value; } }
		public bool active { get { return activeSelf; } }
		internal bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { var t = Scene.TypeNamed(type); return t == null ? null : GetComponent(t); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponentInChildren(Type type) { return GetComponentsInChildren(type).FirstOrDefault(); }
		public Component[] GetComponentsInChildren(Type type)
		{
			return Scene.Tree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			var c = (Component)Activator.CreateInstance(componentType);
			Scene.Attach(this, c);
			return c;
		}
		public bool CompareTag(string tag) { return _tag == tag; }
		public void SetActiveRecursively(bool state) { foreach (var g in Scene.Tree(this)) Scene.SetActive(g, state); }

		public static GameObject Find(string name)
		{
			var parts = name.Split('/').Where(p => p != "").ToArray();
			return Scene.Live().FirstOrDefault(g => {
				var t = g.transform;
				for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
					if (t == null || t.gameObject.name != parts[i]) return false;
				return !name.StartsWith("/") || t == null;
			});
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Scene.Live().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public override string name { get { return go.name; } set { go.name = value; } }
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Renderer renderer { get { return go.renderer; } }
		public AudioSource audio { get { return go.audio; } }
		public Camera camera { get { return go.camera; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }
		public string tag { get { return go.tag; } }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		/// <summary>
		/// A missing receiver is skipped without a word, as is one whose parameter type does not
		/// fit the value. By default, Unity's SendMessage logs an error when no receiver takes the
		/// message.
		/// </summary>
		public void SendMessage(string methodName, object value) { foreach (var c in go.components.ToList()) Scene.Send(c, methodName, value, true); }

		internal virtual void Step(float dt) { }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			Scene.coroutines.Add(co);
			co.Advance();
			return co;
		}
		public static void print(object message) { Scene.Out("log: " + (message ?? "Null")); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wakeAt;
		internal bool done;

		internal void Advance()
		{
			if (done || Time.time < wakeAt) return;
			try
			{
				if (!routine.MoveNext()) { done = true; return; }
			}
			catch (Exception e) { done = true; Scene.Error(e, owner, "coroutine"); return; }
			// Only WaitForSeconds delays a coroutine. Any other yielded value, such as another
			// coroutine, resumes on the next frame, whereas Unity waits for that coroutine to
			// finish.
			var wait = routine.Current as WaitForSeconds;
			if (wait != null) wakeAt = Time.time + wait.seconds;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 scale = new Vector3(1, 1, 1);
		internal Transform par;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return par; }
			set
			{
				// World position and rotation are kept across the reparenting, as in Unity. Local
				// scale is not adjusted, so the world scale can change.
				var p = position; var r = rotation;
				if (par != null) par.children.Remove(this);
				par = value;
				if (par != null) par.children.Add(this);
				position = p; rotation = r;
			}
		}
		internal Vector3 lossyScale { get { return par == null ? scale : Vector3.Scale(par.lossyScale, scale); } }
		public Vector3 position
		{
			get { return par == null ? localPos : par.TransformPoint(localPos); }
			set { localPos = par == null ? value : par.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return par == null ? localRot : Quaternion.Mul(par.rotation, localRot); }
			set { localRot = par == null ? value : Quaternion.Mul(Quaternion.Inverse(par.rotation), value); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo) { position = position + (relativeTo == Space.Self ? rotation * translation : translation); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			var q = Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
			if (relativeTo == Space.Self) localRot = Quaternion.Mul(localRot, q);
			else rotation = Quaternion.Mul(q, rotation);
		}
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo); }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, new Vector3(0, 1, 0)); }
		public Vector3 TransformPoint(Vector3 position) { return this.position + rotation * Vector3.Scale(lossyScale, position); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformPoint(Vector3 position)
		{
			var l = Quaternion.Inverse(rotation) * (position - this.position);
			var s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}
	}

	// The scene: every object, the frame loop, messages, copies, level loads.
	internal static class Scene
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> doomed = new List<Object>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static string levelToLoad;
		internal static Action<string> Out = s => { };

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.prefab && g.activeInHierarchy).ToList(); }
		internal static IEnumerable<GameObject> Tree(GameObject g)
		{
			yield return g;
			foreach (var c in g.transform.children.ToList()) foreach (var d in Tree(c.gameObject)) yield return d;
		}

		static Dictionary<string, Type> types;
		internal static Type TypeNamed(string name)
		{
			if (types == null)
			{
				types = new Dictionary<string, Type>();
				var asms = new List<Assembly> { typeof(GameObject).Assembly };
				try { asms.Add(Assembly.Load("Game")); } catch (Exception) { }
				foreach (var t in asms.SelectMany(a => a.GetTypes()))
					if (typeof(Component).IsAssignableFrom(t) && !types.ContainsKey(t.Name)) types[t.Name] = t;
			}
			Type found;
			return types.TryGetValue(name, out found) ? found : null;
		}

		internal static void Attach(GameObject g, Component c)
		{
			c.go = g;
			g.components.Add(c);
			SerializerDefaults(c);
			if (g.activeInHierarchy && !g.prefab) Awake(c);
		}

		static void SerializerDefaults(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.GetValue(c) != null) continue;
				var t = f.FieldType;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray && t.GetArrayRank() == 1) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
				else if ((t.Attributes & TypeAttributes.Serializable) != 0 && t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
					&& t.Assembly != typeof(object).Assembly && t.Namespace != "UnityScript.Lang" && t.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		static void Awake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			// Only Awake is sent here, and no OnEnable follows it as it would in Unity.
			Send(c, "Awake", null, false);
		}

		internal static void SetActive(GameObject g, bool state)
		{
			g.activeSelf = state;
			// Activating an object sends Awake to components that never had it, but no OnEnable.
			// Deactivating sends no OnDisable.
			if (state && !g.prefab) foreach (var d in Tree(g)) if (d.activeInHierarchy) foreach (var c in d.components.ToList()) Awake(c);
		}

		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static MethodInfo Method(Type t, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue((t, name), out m))
			{
				for (var k = t; k != null && m == null; k = k.BaseType)
					m = k.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(t, name)] = m;
			}
			return m;
		}

		// Calls a message method, if the component has it; a script's exception is printed and the frame goes on.
		internal static void Send(Component c, string name, object arg, bool coroutine)
		{
			if (!(c is MonoBehaviour) || c.destroyed) return;
			var m = Method(c.GetType(), name);
			if (m == null) return;
			var ps = m.GetParameters();
			if (ps.Length == 1 && arg != null && !ps[0].ParameterType.IsInstanceOfType(arg)) return;
			try
			{
				var r = m.Invoke(c, ps.Length == 0 ? null : new[] { arg });
				if (r is IEnumerator && (coroutine || name == "Start")) ((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
			}
			catch (TargetInvocationException e) { Error(e.InnerException, c, name); }
		}

		internal static void Error(Exception e, Component c, string where)
		{
			Out("error: " + e.GetType().Name + ": " + e.Message + " (" + c.GetType().Name + "." + where + ")");
		}

		static List<Behaviour> Running()
		{
			return Live().SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.enabled).ToList();
		}

		internal static void Frame(Action gui)
		{
			Time.Advance();
			foreach (var b in Running()) if (!b.started && !b.destroyed) { b.started = true; Send(b, "Start", null, false); }
			// Exactly one physics step and one FixedUpdate run per frame, using the frame's
			// deltaTime. Unity's fixed-timestep loop runs them zero or more times per frame at a
			// fixed interval.
			if (Time.timeScale != 0)
			{
				// Steps only move bodies and detect no collisions, so contact messages come only
				// from Driver.Contact.
				foreach (var c in Live().SelectMany(g => g.components).ToList()) c.Step(Time.deltaTime);
				foreach (var b in Running()) if (b.started) Send(b, "FixedUpdate", null, false);
			}
			foreach (var b in Running()) if (b.started) Send(b, "Update", null, false);
			foreach (var co in coroutines.ToList())
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
				else co.Advance();
			coroutines.RemoveAll(co => co.done);
			foreach (var b in Running()) if (b.started) Send(b, "LateUpdate", null, false);
			gui();
			EndOfFrame();
		}

		internal static void OnGUI()
		{
			foreach (var b in Running()) if (b.started) { GUIState.BeginScript(); Send(b, "OnGUI", null, false); }
		}

		static void EndOfFrame()
		{
			foreach (var o in doomed.ToList())
			{
				var g = o as GameObject;
				if (g != null)
				{
					// Destroyed objects and components get no OnDestroy message, unlike in Unity.
					foreach (var d in Tree(g).ToList()) { d.destroyed = true; foreach (var c in d.components) c.destroyed = true; objects.Remove(d); }
					if (g.transform.par != null) g.transform.par.children.Remove(g.transform);
				}
				else if (o is Component && !(o is Transform)) { o.destroyed = true; ((Component)o).go.components.Remove((Component)o); }
				else o.destroyed = true;
			}
			doomed.Clear();
			if (levelToLoad == null) return;
			// Loading a level only empties the scene, keeping prefabs. No objects of the new level
			// are built, and no object can be kept across the load as Unity's DontDestroyOnLoad
			// allows.
			foreach (var g in objects.Where(g => !g.prefab).ToList()) { objects.Remove(g); g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			coroutines.Clear();
			Application.loaded = levelToLoad;
			Time.levelStart = Time.time;
			Out("level " + levelToLoad);
			levelToLoad = null;
		}

		// Instantiate: copies the object, its children and components; references into the copy point at the copies.
		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			var comp = original as Component;
			var root = comp != null ? comp.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			var made = new List<GameObject>();
			foreach (var g in Tree(root))
			{
				var n = (GameObject)g.Clone();
				n.destroyed = false; n.prefab = false;
				n.components = g.components.Select(c => { var k = (Component)c.Clone(); k.go = n; k.awoken = k.started = false; map[c] = k; return k; }).ToList();
				map[g] = n;
				made.Add(n);
				objects.Add(n);
			}
			foreach (var k in map.Values.OfType<Component>())
			{
				for (var t = k.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					{
						var v = f.GetValue(k) as Object;
						Object to;
						if (v != null && f.Name != "go" && map.TryGetValue(v, out to)) f.SetValue(k, to);
					}
				var tr = k as Transform;
				if (tr != null) tr.children = tr.children.Select(c => (Transform)map[c]).ToList();
			}
			var top = (GameObject)map[root];
			top.name = root.name + "(Clone)";
			var rt = top.transform;
			rt.par = null;
			if (position.HasValue) { rt.position = position.Value; rt.rotation = rotation.Value; }
			else if (root.transform.par != null) { rt.localPos = root.transform.position; rt.localRot = root.transform.rotation; }
			foreach (var g in made) if (g.activeInHierarchy) foreach (var c in g.components) Awake(c);
			return comp != null ? map[comp] : top;
		}

		internal static void Reset()
		{
			objects.Clear(); coroutines.Clear(); doomed.Clear(); prefabs.Clear(); levelToLoad = null;
		}
	}
}
